/*
 * Drives the customizable-logic editor end to end through the main window's menus and tool
 * buttons, checking both the editor's model and the values that reach the simulated unit. Each
 * modal dialog is answered by queuing its handler in the shared DialogAnswers object before the
 * click that opens it, because the click does not return until the dialog closes. The helpers
 * build on each other: OpenEditor yields an editor form, PlaceAndLink draws the X1/X2 -> AND -> Y1
 * circuit on it, and AssignedProject assigns steps and selects unit 3. WriteToUnit and Compare
 * then act on that unit. Private controls and handlers are reached by reflection. Dispose closes
 * the windows, resets the target inverter and removes the per-test temp folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.MainForm.SettingFile;
using Xunit;

/// <summary>
/// The customizable-logic editor as the main window starts it (Customizable Logic menu, under Xvfb) on the CL1 model:
/// a new project, symbols dropped from the toolbox and linked, function codes assigned, saved and opened again,
/// compared with and written to simulated unit 3 (CL1) of the FLoader stand-in, and the monitor.
/// Modal dialogs are answered from Application.Idle; a message box nobody expects is closed and noted.
/// </summary>
public class CustomizableLogicEditorTests : IDisposable
{
    /// <summary>
    /// Every direct read, write, start and target selection in these tests passes this one station
    /// number, so they all address the same simulated unit.
    /// </summary>
    private const short KYOKU = 3;  // FLoaderSim.ini: Unit3 is a CL1
    /// <summary>
    /// Shared by every helper: answers are queued here before an action, and unanswered message
    /// boxes and handler exception names collect in its Messages list, which most tests assert
    /// empty at the end.
    /// </summary>
    private readonly DialogAnswers dialogs = new DialogAnswers();
    /// <summary>
    /// A fresh folder per test instance, so saved projects, CSV files and ini files from one test
    /// never meet another's; Dispose deletes it recursively.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "cl-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Created by the first OpenEditor call and reused by later ones; it stays null in tests that
    /// never open the editor, which is why Dispose checks it.
    /// </summary>
    private MainForm main;

    public CustomizableLogicEditorTests()
    {
        // The folder must exist before any file dialog is answered with a path inside it.
        Directory.CreateDirectory(dir);
        // Set before any form is built so the dialogs use English text; the message strings
        // compared in ProjectLockNeedsItsPassword depend on it.
        MainSetting.Default.SelectLanguage = "us";
        // As under Application.Run: the workers report back on this (the UI) thread.
        System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        // Application.ThreadException is static, so the handler is removed again in Dispose to
        // keep instances from piling up across tests.
        Application.ThreadException += NoteException;
    }

    // An exception a window's message handler throws is noted (Mono would otherwise end the message loop).
    private void NoteException(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
        // Only the type name is kept, so an exception in a message handler makes any later
        // Assert.Empty(dialogs.Messages) fail.
        dialogs.Messages.Add(e.Exception.GetType().Name);
    }

    public void Dispose()
    {
        // ClosingTheProgramAsksToSaveTheProject leaves main already disposed, so closing it again
        // is skipped.
        if (main != null && !main.IsDisposed)
        {
            // Editor children are disposed rather than closed; Form.Dispose raises no FormClosing,
            // so no save question with no queued answer appears when main closes afterwards.
            foreach (CustomizableLogicForm f in main.MdiChildren.OfType<CustomizableLogicForm>())
            {
                f.Dispose();
            }
            main.Close();
        }
        // The answer queue is released only after the windows that might still show a dialog are
        // gone.
        dialogs.Dispose();
        Application.ThreadException -= NoteException;
        API.ChangeTargetInverter(0);    // the region dialog made unit 3 the target (kept in FLoaderCom.ini): back to the first
        // Recursive delete also removes the .cml, .csv and .ini files the tests wrote.
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Looks a public or non-public instance method up by name on the runtime type and invokes it;
    /// an unknown name gives a null MethodInfo and so a NullReferenceException, and an exception
    /// inside the handler arrives wrapped in TargetInvocationException.
    /// </summary>
    private static object Call(object target, string name, params object[] args)
    {
        return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
    }

    // Customizable Logic menu -> start dialog (new or open) -> for a new project the model dialog (CL1 defaults).
    private CustomizableLogicForm OpenEditor(string openPath)
    {
        // Main is built and shown once per test; DoEvents lets the show and layout messages run
        // before any menu is clicked.
        if (main == null)
        {
            main = new MainForm();
            main.Show();
            Application.DoEvents();
        }
        // Queued before the menu click, since the startup dialog opens modally inside
        // PerformClick; a null path takes the create-new button, any other path the read-file
        // button.
        dialogs.When<CustomizableLogicStartupDialog>(d => Call(d, openPath == null ? "button_CreateNew_Click" : "button_ReadFile_Click", null, EventArgs.Empty));
        if (openPath == null)
        {
            // The model dialog is accepted with its defaults, which NewProjectPlaceLinkAndAssign
            // checks to be model code 3.
            dialogs.When<CustomizableLogicInverterSelectDialog>(d => ((Button)d.AcceptButton).PerformClick());
        }
        else
        {
            // Answers the open-file dialog that follows the read-file choice with the given
            // project path.
            dialogs.WhenFileDialog(openPath);
        }
        // Counting editors before and after lets the assertion prove the click added exactly one;
        // Last then picks that newest child.
        int before = main.MdiChildren.OfType<CustomizableLogicForm>().Count();
        main.CustomizableLogic_ToolStripMenuItem.PerformClick();
        Application.DoEvents();
        CustomizableLogicForm form = main.MdiChildren.OfType<CustomizableLogicForm>().Last();
        Assert.Equal(before + 1, main.MdiChildren.OfType<CustomizableLogicForm>().Count());
        return form;
    }

    private static CustomizableLogicCanvasControl Canvas(CustomizableLogicForm form)
    {
        // The tab control is a private field; the canvas is the one canvas control on the selected
        // page, and Single throws if there are none or several.
        CustomizableLogicTabControl tabs = (CustomizableLogicTabControl)form.GetType().GetField("tabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        return tabs.SelectedCustomizableLogicTabPage.Controls.OfType<CustomizableLogicCanvasControl>().Single();
    }

    // Drops a toolbox item on the canvas as the mouse does.
    private static T Drop<T>(CustomizableLogicCanvasControl canvas, CustomizableLogicToolBoxItem item, int x, int y) where T : CustomizableLogicSymbolControl
    {
        // DragEventArgs carries screen coordinates, as a real drop does, so the canvas point is
        // converted first; OnDragDrop maps it back to the canvas.
        Point screen = canvas.PointToScreen(new Point(x, y));
        DataObject data = new DataObject();
        // The toolbox item is stored under its own runtime type as the data format key.
        data.SetData(item.GetType(), item);
        // Snapshot of existing controls of type T, so Except yields only the control the drop
        // created and Single asserts there is exactly one.
        T[] before = canvas.Controls.OfType<T>().ToArray();
        // OnDragDrop is protected and is invoked by reflection, with no key state and Copy as both
        // allowed and chosen effect.
        Call(canvas, "OnDragDrop", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        return canvas.Controls.OfType<T>().Except(before).Single();
    }

    // Draws a line from a symbol's output point and drags its end onto another symbol's input point.
    private static CustomizableLogicLine Link(CustomizableLogicCanvasControl canvas, CustomizableLogicConnectInfo from, CustomizableLogicConnectInfo to)
    {
        // The new line starts at the source point and is tied to the source connect info, so only
        // its far end has to be moved.
        CustomizableLogicLine line = new CustomizableLogicLine(canvas, from.Location, null, null, from);
        canvas.AddLineControl(line, true);
        CustomizableLogicDraggableLineConnector end = line.Connector5.Draggable;
        // Offset from the end handle's centre to the target point; with the end at (100, 50) and
        // the target at (200, 60), dx is 100 and dy is 10.
        int dx = to.Location.X - line.Connector5.CenterLocation.X;
        int dy = to.Location.Y - line.Connector5.CenterLocation.Y;
        // Start, move and end reproduce a mouse drag of the end handle; the drop at the target
        // point is what the IsConnected checks in NewProjectPlaceLinkAndAssign rely on.
        Call(end, "OnDragStart", end.Control, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        // Move takes the offsets by ref, so fresh locals must be passed; the empty rectangle and
        // false are passed as they stand.
        end.Move(Rectangle.Empty, ref dx, ref dy, false);
        Call(end, "OnDragEnd", end.Control, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        return line;
    }

    // X1 -> AND(input 1), X2 -> AND(input 2), AND -> Y1 on the startup program.
    private CustomizableLogicLogicControl PlaceAndLink(CustomizableLogicForm form)
    {
        // Symbols are spread apart, inputs on the left, the AND in the middle and the output on
        // the right, so the lines do not overlap.
        CustomizableLogicCanvasControl canvas = Canvas(form);
        CustomizableLogicInOutControl in1 = Drop<CustomizableLogicInOutControl>(canvas, new CustomizableLogicToolBoxInOut("In", CustomizableLogicDef.InOutTypes.In), 20, 40);
        CustomizableLogicInOutControl in2 = Drop<CustomizableLogicInOutControl>(canvas, new CustomizableLogicToolBoxInOut("In", CustomizableLogicDef.InOutTypes.In), 20, 120);
        // The AND symbol comes from the step-function block "2000", the same value later expected
        // in U01.
        CustomizableLogicLogicControl and = Drop<CustomizableLogicLogicControl>(canvas, new CustomizableLogicToolBoxLogic(CustomizableLogicGlobal.GetStepFunctionChildBlock("2000")), 200, 60);
        CustomizableLogicInOutControl out1 = Drop<CustomizableLogicInOutControl>(canvas, new CustomizableLogicToolBoxInOut("Out", CustomizableLogicDef.InOutTypes.Out), 400, 60);
        in1.InOutNo = "0002";   // X1
        in2.InOutNo = "0003";   // X2
        out1.InOutNo = "0200";  // Y1
        // Connect info indices pick the pin: output 0 of each input symbol goes to AND inputs 0
        // and 1, and AND output 0 goes to input 0 of the output symbol.
        Link(canvas, in1.GetConnectInfo(CustomizableLogicConnectInfo.Types.Out, 0), and.GetConnectInfo(CustomizableLogicConnectInfo.Types.In, 0));
        Link(canvas, in2.GetConnectInfo(CustomizableLogicConnectInfo.Types.Out, 0), and.GetConnectInfo(CustomizableLogicConnectInfo.Types.In, 1));
        Link(canvas, and.GetConnectInfo(CustomizableLogicConnectInfo.Types.Out, 0), out1.GetConnectInfo(CustomizableLogicConnectInfo.Types.In, 0));
        // Only the AND control is returned; callers find the in/out symbols again on the canvas by
        // their InOutNo.
        return and;
    }

    private static Dictionary<string, ushort> WriteCodes(CustomizableLogicForm form)
    {
        // CollectWriteFunctionCode must succeed, which it is only asserted to do after a
        // successful assignment; the result is keyed by code name, and ToDictionary would throw on
        // a duplicate code.
        CustomizableLogicTabControl tabs = (CustomizableLogicTabControl)form.GetType().GetField("tabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        CustomizableLogicInverterFunctionCodeList list = new CustomizableLogicInverterFunctionCodeList();
        Assert.True(tabs.CollectWriteFunctionCode(list));
        return list.GetFuncCodeList().ToDictionary(f => f.FuncCode, f => f.Value);
    }

    private static ushort ReadUnit(string code)
    {
        // Reads one code from unit 3 into a new PrdParaFuncCode and fails the test if the read
        // does not succeed.
        PrdParaFuncCode funcCode = new PrdParaFuncCode(code);
        Assert.True(CustomizableLogicAdaptor.ReadFuncCode(KYOKU, funcCode));
        return funcCode.Value;
    }


    // Target of compare/write/monitor: the CL1 unit in the connected-inverter list.
    private static void SelectUnit(CustomizableLogicForm form)
    {
        // The loop selects items one by one and stops as soon as the selected station is 3; if no
        // item matches, the assertion after it fails.
        INVTargetComboBox target = (INVTargetComboBox)form.GetType().GetField("comboBox_INV_Target", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        for (int i = 0; i < target.Items.Count && target.getSelectedKyoku() != KYOKU; i++)
        {
            target.SelectedIndex = i;
        }
        Assert.Equal(KYOKU, target.getSelectedKyoku());
    }

    // A project with the AND logic, assigned and saved to path.
    private CustomizableLogicForm AssignedProject()
    {
        // Builds a new project with the AND circuit and requires the assignment (both flags false)
        // to succeed before unit 3 is selected as the target for compare, write and monitor.
        CustomizableLogicForm form = OpenEditor(null);
        PlaceAndLink(form);
        int errors = 0, warnings = 0;
        Assert.Equal(CustomizableLogicForm.AssignResults.Succeeded, form.AssignStepFunction(false, false, ref errors, ref warnings));
        SelectUnit(form);
        return form;
    }

    // Before device access the region (G model) of the unit is set once: the dialog's culture setting, confirmed.
    private void WhenGModel()
    {
        // Both the check box and the Setting button are private fields of the dialog, so they are
        // read by reflection; the check box is set before the button so the setting it applies
        // includes the culture choice.
        dialogs.When<VGX_Dialog.Dialog_GModel>(d =>
        {
            ((CheckBox)d.GetType().GetField("checkBox_Culture", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d)).Checked = true;
            ((Button)d.GetType().GetField("button_Setting", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d)).PerformClick();
        });
        // Two OK answers follow the region dialog; they are queued with it, before the write click
        // that raises them.
        dialogs.WhenMessage(DialogResult.OK);   // apply?
        dialogs.WhenMessage(DialogResult.OK);   // applied
    }

    private void WriteToUnit(CustomizableLogicForm form)
    {
        // The region answers are queued ahead of the write answers because the region dialog comes
        // first.
        WhenGModel();
        Write();
    }

    /// <summary>Writes the logic and then the user functions, after the target's first question.</summary>
    private void Write()
    {
        dialogs.WhenMessage(DialogResult.OK);   // write the customizable logic (to the keypad)?
        dialogs.When<CustomizableLogicInverterWriteDialog>(d => { });  // closes itself when written
        dialogs.WhenMessage(DialogResult.OK);   // written
        dialogs.WhenMessage(DialogResult.OK);   // the user functions written too?
        dialogs.WhenMessage(DialogResult.OK);   // written
        // The single button click runs the whole write sequence, so all five answers above must be
        // queued before it.
        main.CustomizableLogic_WriteToInverter_ToolStripButton.PerformClick();
    }

    [Fact]
    public void NewProjectPlaceLinkAndAssign()
    {
        CustomizableLogicForm form = OpenEditor(null);
        // The model dialog's defaults select model code 3, and the project must carry a model ini
        // afterwards.
        Assert.Equal(3, form.InverterInfo.Kisyu.KisyuCode);     // CL1
        Assert.NotNull(form.KisyuIni);

        CustomizableLogicLogicControl and = PlaceAndLink(form);
        // All three pins of the AND must report a connection, showing each Link drop reached its
        // target.
        Assert.True(and.GetConnectInfo(CustomizableLogicConnectInfo.Types.In, 0).IsConnected);
        Assert.True(and.GetConnectInfo(CustomizableLogicConnectInfo.Types.In, 1).IsConnected);
        Assert.True(and.GetConnectInfo(CustomizableLogicConnectInfo.Types.Out, 0).IsConnected);

        int errors = 0, warnings = 0;
        Assert.Equal(CustomizableLogicForm.AssignResults.Succeeded, form.AssignStepFunction(false, false, ref errors, ref warnings));
        // With one logic symbol the assignment gives it step 1.
        Assert.Equal(1, and.StepNo);
        Dictionary<string, ushort> codes = WriteCodes(form);
        // The assertions fix the code layout for step 1: U01 holds the function, U65 its first
        // input and U129 its second, 64 codes apart; X1 and X2 appear as 2 and 3.
        Assert.Equal(2000, codes["U01"]);   // step 1: AND
        Assert.Equal(2, codes["U65"]);      // input 1: X1
        Assert.Equal(3, codes["U129"]);     // input 2: X2

        // At 150% the AND moved down, then right, by one grid (15 dots): its output line end follows it exactly.
        Canvas(form).SetScale(150);
        // At 150 % a 15-dot move on screen is 10 units at 100 %, so after one move down and one
        // right the line end, read in 100 % coordinates, must be exactly 10 further in both X and
        // Y.
        CustomizableLogicLineConnector end = and.GetConnectInfo(CustomizableLogicConnectInfo.Types.Out, 0).LineConnector;
        Point before = end.ParentLine.GetCenterLocation100(end);
        foreach (Point move in new[] { new Point(0, 15), new Point(15, 0) })
        {
            int dx = move.X, dy = move.Y;
            and.Draggable.Move(Rectangle.Empty, ref dx, ref dy, false);
        }
        Assert.Equal(new Point(before.X + 10, before.Y + 10), end.ParentLine.GetCenterLocation100(end));
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void SaveAndOpenAgain()
    {
        CustomizableLogicForm form = AssignedProject();
        string file = Path.Combine(dir, "logic1.cml");
        // Save acts on the active MDI child, so the editor is activated before the menu click.
        form.Activate();
        dialogs.WhenFileDialog(file);
        main.Save_ToolStripMenuItem.PerformClick();
        Assert.True(File.Exists(file));
        // The project was just saved, so closing it asks nothing; an unexpected question would
        // land in Messages.
        form.Close();
        Application.DoEvents();

        CustomizableLogicForm opened = OpenEditor(file);
        // The form's file name is the file's name without the .cml extension.
        Assert.Equal("logic1", opened.FileName);
        CustomizableLogicLogicControl and = Canvas(opened).Controls.OfType<CustomizableLogicLogicControl>().Single();
        Assert.Equal("AND", and.Setting.Name);
        Assert.True(and.GetConnectInfo(CustomizableLogicConnectInfo.Types.In, 1).IsConnected);
        // The reopened project still yields the same step code, so the assignment survives the
        // round trip.
        Assert.Equal(2000, WriteCodes(opened)["U01"]);

        // The program copied and pasted into the program folder is a change: it must be assigned before the
        // project can be written again, and closing asks to save it.
        CustomizableLogicTreeView tree = (CustomizableLogicTreeView)opened.GetType().GetField("treeView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(opened);
        // Writing is allowed while the reopened project is unchanged and assigned.
        Assert.True(main.CustomizableLogic_WriteToInverter_ToolStripButton.Enabled);
        tree.SelectedNode = tree.StartupProgram;
        Call(tree, "menuItem_Program_Copy_Click", null, EventArgs.Empty);
        // Pasting targets the program folder node, so it is selected after the copy.
        tree.SelectedNode = tree.ProgramMainNode;
        dialogs.When<CustomizableLogicProgramNewDialog>(d =>
        {
            // The name box is found by control name; blanking it must disable OK, then the
            // proposed name is restored and accepted.
            Control name = d.Controls.Find("textBox_Name", true)[0];
            string text = name.Text;
            name.Text = string.Empty;   // no name: OK is disabled
            Assert.False(((Button)d.AcceptButton).Enabled);
            name.Text = text;
            d.AcceptButton.PerformClick();
        });
        Call(tree, "menuItem_ProgramMain_Paste_Click", null, EventArgs.Empty);
        // The program folder now holds the startup program and its copy.
        Assert.Equal(2, tree.ProgramMainNode.Nodes.Count);
        // The paste counts as a change, so writing is disabled until the project is assigned
        // again.
        Assert.False(main.CustomizableLogic_WriteToInverter_ToolStripButton.Enabled);
        // Closing main asks once about the unsaved change; No closes without saving.
        dialogs.WhenMessage(DialogResult.No);       // save the changes? No
        main.Close();
        Application.DoEvents();
        // Every queued answer was consumed, so each expected dialog really appeared.
        Assert.Empty(dialogs.Pending);
        Assert.Empty(dialogs.Messages);
    }

    /// <summary>Compares the project with the unit (or the keypad), or with a saved project, through the Compare button.</summary>
    private CustomizableLogicCompareResult Compare(CustomizableLogicForm form, string file = null)
    {
        // The select dialog is answered through its private handler: the unit button with no file,
        // the file button otherwise.
        dialogs.When<CustomizableLogicCompareSelectDialog>(d => Call(d, file == null ? "button_Inverter_Click" : "button_File_Click", null, EventArgs.Empty));
        if (file == null)
            dialogs.When<CustomizableLogicInverterCompareDialog>(d => { });  // closes itself when read
        else
            dialogs.WhenFileDialog(file);
        // The result dialog is closed as soon as it appears; the outcome is read from the form's
        // private result field after the click returns.
        dialogs.When<CustomizableLogicCompareResultDialog>(d => d.Close());
        main.CustomizableLogic_Compare_ToolStripButton.PerformClick();
        return (CustomizableLogicCompareResult)form.GetType().GetField("m_compareResult", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    [Fact]
    public void WriteToUnitThenCompare()
    {
        CustomizableLogicForm form = AssignedProject();
        // The write goes through the menu with the region answers; the direct reads then confirm
        // the step code and the second input reached the unit.
        WriteToUnit(form);
        Assert.Equal(2000, ReadUnit("U01"));
        Assert.Equal(3, ReadUnit("U129"));

        // Compare with the unit: no difference; then one value changed on the unit.
        CustomizableLogicCompareResult result = Compare(form);
        Assert.True(result.IsFinished);
        Assert.False(result.IsDifference);
        // Saving the same project gives a file that must also compare equal.
        string file = Path.Combine(dir, "logic1.cml");
        dialogs.WhenFileDialog(file);
        main.Save_ToolStripMenuItem.PerformClick();
        Assert.False(Compare(form, file).IsDifference);

        // Only the output Y1 -> Y2 (y11 200 -> 201), assigned again: one difference with the unit and with the file.
        Canvas(form).Controls.OfType<CustomizableLogicInOutControl>().Single(c => c.InOutNo == "0200").InOutNo = "0201";
        int errors = 0, warnings = 0;
        Assert.Equal(CustomizableLogicForm.AssignResults.Succeeded, form.AssignStepFunction(false, false, ref errors, ref warnings));
        Assert.Equal(new[] { "y11" }, Compare(form).Values.Where(c => c.IsDifference).Select(c => c.FunctionCode));
        Assert.Equal(new[] { "y11" }, Compare(form, file).Values.Where(c => c.IsDifference).Select(c => c.FunctionCode));

        // Writes input 2 of step 1 directly on the unit as 4, outside the editor, so the next
        // compare with the unit must find U129 different.
        PrdParaFuncCode changed = new PrdParaFuncCode("U129", 4);   // input 2 of step 1: X3
        Assert.True(CustomizableLogicAdaptor.WriteFuncCode(KYOKU, changed));
        Compare(form);
        Assert.True(result.IsDifference);
        Assert.True(result["U129"].IsDifference);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void WriteToTheKeypadThenCompare()
    {
        CustomizableLogicForm form = AssignedProject();
        // The unit's own U01 is read before the touch panel is switched on, so the end of the test
        // can show the keypad write left it as it was.
        ushort unitBefore = ReadUnit("U01");
        SimulatedUnits.TouchPanel(true);
        try
        {
            // With a touch panel the region (G model) question is not asked.
            dialogs.When<CustomizableLogicInverterWriteToTPConfirmDialog>(d => ((Button)d.AcceptButton).PerformClick());
            Write();
            // With the panel on, the read returns the written value 2000.
            Assert.Equal(2000, ReadUnit("U01"));

            CustomizableLogicCompareResult result = Compare(form);
            // With the touch panel present the compare runs against the keypad.
            Assert.Equal(CustomizableLogicDef.CompareTargets.Keypad, result.Target);
            Assert.False(result.IsDifference);
        }
        finally
        {
            // In finally, so the panel is switched off even when an assertion fails and later
            // tests see the plain unit.
            SimulatedUnits.TouchPanel(false);
        }
        // With the panel off, reading U01 returns the value read before the keypad write.
        Assert.Equal(unitBefore, ReadUnit("U01"));
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void MonitorReadsTheStepValues()
    {
        CustomizableLogicForm form = AssignedProject();
        WriteToUnit(form);
        // Queued before the start call, whose confirmation box needs an answer.
        dialogs.WhenMessage(DialogResult.OK);   // logic started
        Assert.True(CustomizableLogicInverterAccess.StarStopCustomizableLogic(new CustomizableLogicOnline(KYOKU), true));
        // A known value, 7, is put in W65 of the running unit so the monitor has something
        // definite to read.
        Assert.True(CustomizableLogicAdaptor.WriteFuncCode(KYOKU, new PrdParaFuncCode("W65", 7)));   // WA01 of step 1

        CustomizableLogicLogicControl and = Canvas(form).Controls.OfType<CustomizableLogicLogicControl>().Single();
        // The monitor is aimed at the AND step before monitoring is switched on.
        form.SwitchMonitorTarget(and);
        main.CustomizableLogic_Monitor_ToolStripButton.PerformClick();
        Assert.True(form.IsMonitoring);
        // Monitoring delivers values asynchronously, so the test polls with 20 as the Until limit
        // until a value for W65 exists.
        Assert.True(DialogAnswers.Until(() => form.GetLastMonitorFuncCodeList(new List<string> { "W65" }) != null, 20));
        Assert.Equal(7, form.GetLastMonitorFuncCodeList(new List<string> { "W65" })[0].Value);

        // The same button switches monitoring off, which again completes asynchronously.
        main.CustomizableLogic_Monitor_ToolStripButton.PerformClick();
        Assert.True(DialogAnswers.Until(() => !form.IsMonitoring, 20));
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void UserFunctionsReadWrittenAndKeptInCsv()
    {
        CustomizableLogicForm form = OpenEditor(null);
        SelectUnit(form);
        // The unit's destination is set: no destination dialog, whose initialise would put U193 back to its default.
        Assert.True(CustomizableLogicAdaptor.WriteFuncCode(KYOKU, new PrdParaFuncCode("H101", 1)));
        Assert.True(CustomizableLogicAdaptor.WriteFuncCode(KYOKU, new PrdParaFuncCode("U193", 123)));
        main.CustomizableLogic_UserFunction_ToolStripButton.PerformClick();
        // The button opens the dialog modelessly, so it is looked up among the open forms of this
        // editor.
        CustomizableLogicUserFunctionDialog dialog = CustomizableLogicUserFunctionDialog.FindOpenForm(form);
        CustomizableLogicUserFunctionCodeList list = (CustomizableLogicUserFunctionCodeList)dialog.GetType().GetField("m_userFuncCodeList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        // The dialog lists five user function codes, U193 through U197 in order.
        Assert.Equal(new[] { "U193", "U194", "U195", "U196", "U197" }, list.Select(c => c.Code));

        WhenMessagesOK(2);      // read? read
        Call(dialog, "button_InverterRead_Click", null, EventArgs.Empty);
        // The raw 123 is shown with one decimal place as "12.3"; written back, "45.6" becomes 456
        // on the unit.
        Assert.Equal("12.3", list[0].Value);
        list[1].Value = "45.6";
        WhenMessagesOK(2);      // write? written
        Call(dialog, "button_InverterWrite_Click", null, EventArgs.Empty);
        Assert.Equal(456, ReadUnit("U194"));

        string csv = Path.Combine(dir, "functions.csv");
        dialogs.WhenFileDialog(csv);
        Call(dialog, "button_CsvSave_Click", null, EventArgs.Empty);
        // The local edit to 1.0 is unsaved; answering No to saving it first lets the load replace
        // it with the saved 45.6.
        list[1].Value = "1.0";
        dialogs.WhenMessage(DialogResult.No);   // save the change first? No
        dialogs.WhenFileDialog(csv);
        Call(dialog, "button_CsvLoad_Click", null, EventArgs.Empty);
        Assert.Equal("45.6", list[1].Value);

        // A CSV of data rows only, with no header line, must be refused and leave the list
        // unchanged.
        File.WriteAllText(csv, "U194,2.0");     // no header: refused
        dialogs.WhenFileDialog(csv);
        Call(dialog, "button_CsvLoad_Click", null, EventArgs.Empty);
        Assert.Equal("45.6", list[1].Value);
        // The refusal box has no queued answer, so it is closed and noted; exactly one such
        // message is expected.
        Assert.Single(dialogs.Messages);        // the read failed
    }

    private void WhenMessagesOK(int count)
    {
        // Queues count OK answers for consecutive message boxes, such as a question and its
        // confirmation.
        for (int i = 0; i < count; i++)
        {
            dialogs.WhenMessage(DialogResult.OK);
        }
    }

    [Fact]
    public void LockingTheOpenMasterFbClosesItsSelectedTab()
    {
        CustomizableLogicForm form = OpenEditor(null);
        CustomizableLogicTreeView tree = (CustomizableLogicTreeView)form.GetType().GetField("treeView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        CustomizableLogicTabControl tabs = (CustomizableLogicTabControl)form.GetType().GetField("tabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        // A random name keeps this master FB from clashing with files already in the master FB
        // folder.
        string name = "Lock" + Guid.NewGuid().ToString("N").Substring(0, 8);
        dialogs.When<CustomizableLogicFunctionBlockPropertyDialog>(d => { d.Controls.Find("textBox_Name", true)[0].Text = name; d.AcceptButton.PerformClick(); });
        Call(tree, "menuItem_MasterFbRoot_New_Click", null, EventArgs.Empty);
        // Each master FB node is opened in turn, so its tab exists and the new one ends up
        // selected.
        foreach (CustomizableLogicMasterFbNode node in tree.MasterFbRootNode.Nodes)   // the shipped SampleFB, then the new one
        {
            tree.SelectedNode = node;
            Call(tree, "menuItem_MasterFb_Open_Click", null, EventArgs.Empty);
        }
        // Moves focus to the canvas so closing a page does not leave focus on a control that goes
        // with it.
        Canvas(form).Select();  // the focus leaves with the page
        int pages = tabs.TabCount;

        // Every text box of the lock dialog gets the same password so the entries match and OK is
        // accepted.
        dialogs.When<CustomizableLogicPasswordLockDialog>(d =>
        {
            foreach (TextBox box in d.Controls.OfType<TextBox>())
            {
                box.Text = "abc1";
            }
            d.AcceptButton.PerformClick();
        });
        Call(tree, "menuItem_MasterFb_Lock_Click", null, EventArgs.Empty);
        // Locking saved the new master FB into the master FB folder outside the temp folder, so it
        // is deleted here.
        File.Delete(Path.Combine(CustomizableLogicIni.CSTMINF.MasterFBFullPath, name + ".dtl"));  // the lock saved it
        // Locking closes the new master FB's tab, and selection falls to the SampleFB tab.
        Assert.Equal(pages - 1, tabs.TabCount);
        Assert.StartsWith("SampleFB", tabs.SelectedCustomizableLogicTabPage.Text);
        Canvas(form).Select();
        // Closing the SampleFB tab leaves the startup program, Program0, selected.
        tabs.CloseSelectedProgram();
        Assert.Equal("Program0", tabs.SelectedCustomizableLogicTabPage.Text);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void StepNoDialogKeepsItsRowsWhenTheStepsAreCounted()
    {
        CustomizableLogicForm form = AssignedProject();
        main.CustomizableLogic_StepNo_ToolStripButton.PerformClick();
        // The step number button opens the dialog modelessly; it is found among the editor's open
        // forms.
        CustomizableLogicStepNoSettingDialog dialog = CustomizableLogicStepNoSettingDialog.FindOpenForm(form);
        DataGridView grid = dialog.Controls.Find("dataGridView_StepPrioritySetting", true).OfType<DataGridView>().Single();
        // The used-steps handler is invoked on the form; counting must leave the dialog's rows in
        // place.
        Call(form, "button_UsedSteps_Click", null, EventArgs.Empty);
        Application.DoEvents();
        // One row for the program and one for its AND step, and the step's fix cell is not set.
        Assert.Equal(2, grid.Rows.Count);       // the program and its AND step
        Assert.Equal(false, grid.Rows[1].Cells["Column_Fix"].Value);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void ClosingTheProgramAsksToSaveTheProject()
    {
        CustomizableLogicForm form = OpenEditor(null);
        string file = Path.Combine(dir, "closing.cml");
        // The project is saved once first so it has a file that can then be locked.
        dialogs.WhenFileDialog(file);
        main.Save_ToolStripMenuItem.PerformClick();
        PlaceAndLink(form);
        // Opening the file with FileShare.None makes the next save fail; its error box is answered
        // with OK.
        using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))    // the file is in use: saving fails
        {
            dialogs.WhenMessage(DialogResult.OK);   // not written
            main.Save_ToolStripMenuItem.PerformClick();
        }
        // Cancel on the save question aborts the close, so main must still exist.
        dialogs.WhenMessage(DialogResult.Cancel);   // save the changes? Cancel: the program stays open
        main.Close();
        Application.DoEvents();
        Assert.False(main.IsDisposed);
        // The next close asks again; No closes without saving and disposes main.
        dialogs.WhenMessage(DialogResult.No);       // No: closes without saving
        main.Close();
        Application.DoEvents();
        Assert.True(main.IsDisposed);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void RecentSearchesKeepTheirOrderInTheIni()
    {
        string ini = Path.Combine(dir, "search.ini");
        // The ini allows three recent entries, more than the two added, so none are dropped.
        File.WriteAllText(ini, "[SEARCH]\r\nMaxRecent=3\r\n");
        CustomizableLogicSearchSetting search = new CustomizableLogicSearchSetting();
        search.Read(new CIniReadCustom(ini));
        search.AddRecent("X1");
        // Each AddRecent puts its entry first, so after X1 and Y1 the order read back is Y1, X1.
        search.AddRecent("Y1");     // the newest on top
        search.Write(new CIniReadCustom(ini));
        CustomizableLogicSearchSetting read = new CustomizableLogicSearchSetting();
        read.Read(new CIniReadCustom(ini));
        Assert.Equal(new[] { "Y1", "X1" }, read.GetRecent());
    }

    [Fact]
    public void LogicCheckFindsUnsetSignalsAndOpenInputs()
    {
        CustomizableLogicForm form = OpenEditor(null);
        CustomizableLogicLogicControl and = PlaceAndLink(form);
        CustomizableLogicInOutControl in1 = Canvas(form).Controls.OfType<CustomizableLogicInOutControl>().Single(c => c.InOutNo == "0002");

        // An input without a signal is a warning, and the step's input code can't be assigned.
        int errors = 0, warnings = 0;
        // An input symbol with no signal number is a warning only, but its input code cannot be
        // assigned, so the result is Failed_FunctionCodeAssign with no error.
        in1.InOutNo = string.Empty;
        Assert.Equal(CustomizableLogicForm.AssignResults.Failed_FunctionCodeAssign, form.AssignStepFunction(false, false, ref errors, ref warnings));
        Assert.Equal(0, errors);
        Assert.Equal(1, warnings);
        in1.InOutNo = "0002";

        // A logic input left open is an error and stops the assignment.
        errors = warnings = 0;
        // An open AND input is an error: the check stops assignment and the project is left
        // unassigned.
        and.GetConnectInfo(CustomizableLogicConnectInfo.Types.In, 1).Disconnect();
        Assert.Equal(CustomizableLogicForm.AssignResults.Failed_ErrorCheck, form.AssignStepFunction(false, false, ref errors, ref warnings));
        Assert.Equal(1, errors);
        Assert.False(form.IsAssigned);
    }

    [Fact]
    public void ProjectLockNeedsItsPassword()
    {
        // A bare project node is enough for the lock dialogs; no editor window is needed.
        CustomizableLogicTreeNode project = new CustomizableLogicProjectNode();
        dialogs.When<CustomizableLogicPasswordLockDialog>(d =>
        {
            TextBox[] boxes = d.Controls.OfType<TextBox>().ToArray();
            boxes[0].Text = "abc1";
            boxes[1].Text = "abc2";
            // The first OK with differing entries must keep the dialog open, so the second OK with
            // matching entries is the one that closes it.
            d.AcceptButton.PerformClick();  // the two entries differ: the dialog stays
            boxes[1].Text = "abc1";
            d.AcceptButton.PerformClick();
        });
        Assert.Equal(DialogResult.OK, new CustomizableLogicPasswordLockDialog(CustomizableLogicDef.LockTargetTypes.Project, project).ShowDialog());
        Assert.True(project.IsLocked);
        // The project's Comm must not contain the password in plain text.
        Assert.DoesNotContain("abc1", project.Comm);

        dialogs.When<CustomizableLogicPasswordUnlockDialog>(d =>
        {
            TextBox box = d.Controls.OfType<TextBox>().Single();
            box.Text = "abc2";
            // A wrong password leaves the project locked, checked while the dialog is still open.
            d.AcceptButton.PerformClick();  // wrong: still locked
            Assert.True(project.IsLocked);
            box.Text = "abc1";
            d.AcceptButton.PerformClick();
        });
        Assert.Equal(DialogResult.OK, new CustomizableLogicPasswordUnlockDialog(CustomizableLogicDef.LockTargetTypes.Project, project).ShowDialog());
        Assert.False(project.IsLocked);
        // The two error boxes had no queued answer, so they were closed and noted in the order
        // they appeared.
        Assert.Equal(new[] { "The passwords do not match.", "The password is wrong." }, dialogs.Messages);
    }
}
