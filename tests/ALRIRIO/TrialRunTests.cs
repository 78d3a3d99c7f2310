using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.DriveMonitor;
using ALRIRIO.FormSource.MainForm.SettingFile;
using Xunit;

/// <summary>
/// The test-run panel (R1-R3, R5, R9) on simulated unit 1, with the drive monitor open beside it.
/// </summary>
public class TrialRunTests : IDisposable
{
    private readonly DialogAnswers dialogs = new DialogAnswers();
    private MainForm main;

    public TrialRunTests()
    {
        MainSetting.Default.SelectLanguage = "us";
        MainSetting.Default.RegionSpecText = "Japan";
        SimulatedUnits.Reset();
        API.Loader_Com_ConectCheckSet(false);
        DriveMonitorTests.Unit1AtRest(5);
    }

    public void Dispose()
    {
        if (main != null && !main.IsDisposed)
        {
            main.Close();
        }
        dialogs.Dispose();
        DriveMonitorTests.Unit1AtRest(60);
        API.Loader_Com_ConectCheckSet(true);
        Assert.True(main == null || main.IsDisposed, "the main window did not close");
    }

    // A click on a run check box, as the mouse makes it (the box toggles, then Click).
    private static void Click(CheckBox box)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
    }

    private static bool Running(int bit)
    {
        return (PrdAdaptor.ReadFuncCode(1, "M12") & bit) != 0;
    }

    [Fact]
    public void ForwardAndReverseAtASetFrequencyAndStopWithTheMonitorFollowing()
    {
        main = new MainForm();
        main.Show();
        Application.DoEvents();
        dialogs.WhenGModel();
        main.DrivingMonitor_ToolStripMenuItem.PerformClick();
        DriveMonitorForm monitor = main.MdiChildren.OfType<DriveMonitorForm>().Single();
        DialogAnswers.Find<TabControl>(monitor, "tabControl").SelectedIndex = 3;
        DataGridView operation = DialogAnswers.Find<DataGridView>(monitor, "operationGridView");
        Func<string> outputFrequency = () => operation.Rows.Count > 0 ? Convert.ToString(operation.Rows[0].Cells[1].Value) : null;

        // The panel opens on unit 1 and reads the command source (link: frequency and run command).
        main.TrialRun_Drive_ToolStripMenuItem.PerformClick();
        Control panel = (Control)typeof(MainForm).GetField("trialRunMainControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        ComboBox source = DialogAnswers.Find<ComboBox>(panel, "comboBox_InstructionSwitch");
        Assert.True(DialogAnswers.Until(() => source.SelectedIndex == 3));
        Assert.Equal("No.01[  1]GP1", DialogAnswers.Find<ComboBox>(panel, "comboBox_INV_Target").Text);
        // The monitor stays in view below the panel: the MDI area is in front of the dock panel, in its place.
        MdiClient mdi = main.Controls.OfType<MdiClient>().Single();
        Assert.True(DialogAnswers.Until(() => main.Controls.GetChildIndex(mdi) < main.Controls.GetChildIndex(main.dockPanel) && mdi.Bounds == main.dockPanel.Bounds), mdi.Bounds.ToString());

        // Frequency 30 Hz, forward.
        DialogAnswers.Find<NumericUpDown>(panel, "upDown_FrequencyInstruction").Value = 30.00m;
        DialogAnswers.Find<Button>(panel, "button_FrequencyInstruction").PerformClick();
        Assert.Equal(3000, PrdAdaptor.ReadFuncCode(1, "S01"));
        CheckBox fwd = DialogAnswers.Find<CheckBox>(panel, "checkBox_Fwd");
        CheckBox rev = DialogAnswers.Find<CheckBox>(panel, "checkBox_Rev");
        Click(fwd);
        Assert.True(DialogAnswers.Until(() => Running(1) && outputFrequency() == "30.00"), outputFrequency());
        // The panel keeps scanning the unit: a run command given elsewhere shows in its run boxes.
        PrdAdaptor.WriteFuncCode(1, "S06", 0);
        Assert.True(DialogAnswers.Until(() => !Running(1) && !fwd.Checked));
        PrdAdaptor.WriteFuncCode(1, "S06", 1);
        Assert.True(DialogAnswers.Until(() => Running(1) && fwd.Checked));

        // Reverse: the forward box follows the unit and clears.
        Click(rev);
        Assert.True(DialogAnswers.Until(() => Running(2) && !fwd.Checked && rev.Checked));

        // Stop: the unit ramps down, the monitor shows 0 Hz and the run boxes clear.
        Click(DialogAnswers.Find<CheckBox>(panel, "checkBox_Stp"));
        Assert.True(DialogAnswers.Until(() => PrdAdaptor.ReadFuncCode(1, "M12") == 0 && outputFrequency() == "0.00" && !rev.Checked), outputFrequency());
        Assert.Equal(0, PrdAdaptor.ReadFuncCode(1, "S06"));

        // The terminal panel's FWD and REV terminals (XF, XR) run the unit as the run command does.
        main.TrialRun_Terminal_ToolStripMenuItem.PerformClick();
        Control terminals = (Control)typeof(MainForm).GetField("trialRunTerminalControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        CheckBox xf = DialogAnswers.Find<CheckBox>(terminals, "checkBox_XF");
        CheckBox xr = DialogAnswers.Find<CheckBox>(terminals, "checkBox_XR");
        Click(xf);
        Assert.True(DialogAnswers.Until(() => Running(1) && outputFrequency() == "30.00"), outputFrequency());
        Click(xf);
        Click(xr);
        Assert.True(DialogAnswers.Until(() => Running(2) && outputFrequency() == "30.00"), outputFrequency());
        Click(xr);
        Assert.True(DialogAnswers.Until(() => PrdAdaptor.ReadFuncCode(1, "M12") == 0));
        main.TrialRun_Terminal_ToolStripMenuItem.PerformClick();

        // Quitting the test run (confirmed) gives the command source back to the keypad.
        dialogs.WhenMessageOK();
        main.TrialRun_Drive_ToolStripMenuItem.PerformClick();
        Assert.False(panel.Visible);
        Assert.Equal(0, PrdAdaptor.ReadFuncCode(1, "H30"));
        Assert.Contains(ALRIRIO.Properties.Resources.InfoMsg_TrialRun_Quit, dialogs.Messages);
    }
}
