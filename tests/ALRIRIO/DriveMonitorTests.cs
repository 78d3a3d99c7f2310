using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.DriveMonitor;
using ALRIRIO.FormSource.MainForm.SettingFile;
using Xunit;

/// <summary>
/// The drive monitor (D1-D6) on simulated unit 1 (GP1): live values, alarm history, CSV, alarm reset. The main
/// window's periodic connection check is off here, so only the monitor talks to the unit.
/// </summary>
public class DriveMonitorTests : IDisposable
{
    private readonly DialogAnswers dialogs = new DialogAnswers();
    private readonly string dir = Path.Combine(Path.GetTempPath(), "drivemonitor-" + Guid.NewGuid().ToString("N"));
    private MainForm main;
    private DriveMonitorForm monitor;

    public DriveMonitorTests()
    {
        Directory.CreateDirectory(dir);
        MainSetting.Default.SelectLanguage = "us";
        MainSetting.Default.RegionSpecText = "Japan";
        SimulatedUnits.Reset();
        API.Loader_Com_ConectCheckSet(false);
        Unit1AtRest(5);
    }

    // Unit 1 is the target, stopped, without alarm, run and frequency by link; ramp time in 0.1 s (0.5 s here:
    // the unit reaches its set frequency quickly). Its destination is set: no destination dialog, whose initialise
    // would put the ramp back to its default.
    internal static void Unit1AtRest(ushort ramp)
    {
        API.ChangeTargetInverter(0);
        foreach (string[] code in new[] { new[] { "S06", "0" }, new[] { "S01", "0" }, new[] { "S14", "1" }, new[] { "H30", "3" }, new[] { "H101", "1" } })
        {
            PrdAdaptor.WriteFuncCode(1, code[0], ushort.Parse(code[1]));
        }
        PrdAdaptor.WriteFuncCode(1, "F07", ramp);
        PrdAdaptor.WriteFuncCode(1, "F08", ramp);
    }

    public void Dispose()
    {
        if (main != null && !main.IsDisposed)
        {
            main.Close();
        }
        dialogs.Dispose();
        Unit1AtRest(60);
        API.Loader_Com_ConectCheckSet(true);
        Directory.Delete(dir, true);
        Assert.True(main == null || main.IsDisposed, "the main window did not close");
    }

    private void OpenMonitor()
    {
        main = new MainForm();
        main.Show();
        Application.DoEvents();
        dialogs.WhenGModel();
        main.DrivingMonitor_ToolStripMenuItem.PerformClick();
        monitor = main.MdiChildren.OfType<DriveMonitorForm>().Single();
    }

    private void ShowTab(int index)
    {
        DialogAnswers.Find<TabControl>(monitor, "tabControl").SelectedIndex = index;
        Application.DoEvents();
    }

    private string Cell(string grid, int row)
    {
        DataGridView view = DialogAnswers.Find<DataGridView>(monitor, grid);
        return view.Rows.Count > row ? Convert.ToString(view.Rows[row].Cells[1].Value) : null;
    }

    [Fact]
    public void ShowsLiveValuesAndAlarmHistoryAndSavesCsv()
    {
        // An alarm that was reset is in the history; the unit then runs forward at 30 Hz.
        PrdAdaptor.WriteFuncCode(1, "H98", 1);
        PrdAdaptor.WriteFuncCode(1, "S14", 1);
        PrdAdaptor.WriteFuncCode(1, "S01", 3000);
        PrdAdaptor.WriteFuncCode(1, "S06", 1);
        OpenMonitor();

        ShowTab(1);
        Assert.True(DialogAnswers.Until(() => Cell("systemGridView", 0) == "GP1 2.2kW Japan"), Cell("systemGridView", 0));
        ShowTab(3);
        Assert.True(DialogAnswers.Until(() => Cell("operationGridView", 0) == "30.00"), Cell("operationGridView", 0));
        Assert.Equal("0021", Cell("operationGridView", 5));   // run status: forward, at speed
        ShowTab(2);
        Assert.True(DialogAnswers.Until(() => Cell("dataGridView_AlarmLog", 1) == "OC1 Overcurrent during acceleration"));
        Assert.Equal("---", Cell("dataGridView_AlarmLog", 0));
        Assert.Equal("No alarm", DialogAnswers.Find<TextBox>(monitor, "textBox_AlarmStatus").Text);

        // The operation tab as CSV.
        ShowTab(3);
        string csv = Path.Combine(dir, "ope.csv");
        dialogs.WhenFileDialog(csv);
        DialogAnswers.Find<Button>(monitor, "button_SaveOpeMonCSV").PerformClick();
        string[] lines = File.ReadAllLines(csv, Encoding.GetEncoding("shift_jis"));
        Assert.Equal("Item,Value", lines[0]);
        Assert.Equal("Output frequency (Hz),30.00", lines[1]);

        // The menu again brings the open monitor to the front rather than opening a second one.
        dialogs.WhenGModel();
        main.DrivingMonitor_ToolStripMenuItem.PerformClick();
        Assert.Same(monitor, Assert.Single(main.MdiChildren.OfType<DriveMonitorForm>()));
        Assert.Empty(dialogs.Messages.Where(m => m != "Apply the model settings?" && m != "The model settings have been applied."));
    }

    [Fact]
    public void AlarmIsReset()
    {
        PrdAdaptor.WriteFuncCode(1, "H98", 2);
        OpenMonitor();
        ShowTab(2);
        TextBox status = DialogAnswers.Find<TextBox>(monitor, "textBox_AlarmStatus");
        Assert.True(DialogAnswers.Until(() => status.Text == "OC2 Overcurrent during deceleration"), status.Text);

        dialogs.WhenMessageOK();
        DialogAnswers.Find<Button>(monitor, "button_ResetAlarm").PerformClick();
        Assert.True(DialogAnswers.Until(() => status.Text == "No alarm"), status.Text);
        Assert.Equal(0, PrdAdaptor.ReadFuncCode(1, "M17"));
        Assert.Equal("OC2 Overcurrent during deceleration", Cell("dataGridView_AlarmLog", 1));
    }

    [Fact]
    public void SwitchingTheUnitShowsItsModelAndValues()
    {
        // Units 1-3 (GP1, EV1, CL1) run forward at 10, 20 and 30 Hz.
        for (short id = 1; id <= 3; id++)
        {
            PrdAdaptor.WriteFuncCode(id, "S01", (ushort)(1000 * id));
            PrdAdaptor.WriteFuncCode(id, "S06", 1);
        }
        OpenMonitor();
        ComboBox unit = DialogAnswers.Find<ComboBox>(monitor, "comboBox_INV_Target");
        string[] models = { "GP1 2.2kW Japan", "EV1 7.5kW Japan", "CL1 1.5kW Japan" };
        foreach (int index in new[] { 1, 2, 1, 0 })
        {
            dialogs.WhenGModel();
            unit.SelectedIndex = index;
            ShowTab(0);
            Assert.True(DialogAnswers.Until(() => Cell("inputDataGridView", 0) != null, 2));
            ShowTab(1);
            Assert.True(DialogAnswers.Until(() => Cell("systemGridView", 0) == models[index]), Cell("systemGridView", 0));
            ShowTab(3);
            Assert.True(DialogAnswers.Until(() => Cell("operationGridView", 0) == (10 * index + 10) + ".00"), Cell("operationGridView", 0));
        }
    }
}
