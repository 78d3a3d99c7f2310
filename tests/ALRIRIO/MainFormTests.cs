using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.MainForm.Dialog;
using ALRIRIO.FormSource.MainForm.SettingFile;
using VGX_Dialog;
using Xunit;

/// <summary>
/// The main window as Program.Main starts it (under Xvfb): its menus and window commands, a function-code set made
/// with New, saved with Save As, opened again with Open and from the recent-file list, and the language choice.
/// Modal dialogs are answered from Application.Idle; a message box or dialog nobody expects is closed and noted.
/// </summary>
public class MainFormTests : IDisposable
{
    private readonly DialogAnswers dialogs = new DialogAnswers();
    private readonly string dir = Path.Combine(Path.GetTempPath(), "mainform-" + Guid.NewGuid().ToString("N"));
    private MainForm main;

    public MainFormTests()
    {
        Directory.CreateDirectory(dir);
        MainSetting.Default.SelectLanguage = "us";
        MainSetting.Default.RegionSpecText = "Japan";
        MainSetting.Default.OpenDirectory = dir;
        MainSetting.Default.SaveDirectory = dir;
        for (int i = 1; i <= 6; i++)
        {
            MainSetting.Default["LatestFile_" + i] = "NoFile";
        }
    }

    public void Dispose()
    {
        if (main != null && !main.IsDisposed)
        {
            main.Close();
        }
        dialogs.Dispose();
        Directory.Delete(dir, true);
    }

    private void Start()
    {
        main = new MainForm();
        main.Show();
        Application.DoEvents();
    }

    private FuncCodeForm[] FuncCodeWindows()
    {
        return main.MdiChildren.OfType<FuncCodeForm>().ToArray();
    }

    [Fact]
    public void MainWindowComesUpWithMenusToolbarAndWindowCommands()
    {
        Start();

        Assert.True(main.menuStrip.Visible && main.ToolStrip.Visible);
        Assert.Equal(8, main.menuStrip.Items.Count);
        Assert.Equal(new[] { "Japan", "Global" }, main.RegionSpec_ToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        Assert.True(main.English_ToolStripMenuItem.Checked);

        // The easy menu opens at the first start; its buttons run the main window's commands.
        EasyMenuForm easy = main.MdiChildren.OfType<EasyMenuForm>().Single();
        Assert.Contains(easy.Controls[0].Controls.Cast<Control>(), b => b.Text == main.FuncCodeSet_ToolStripMenuItem.Text.Replace("&", ""));
        main.EasyMenu_ToolStripMenuItem.PerformClick();
        Assert.Single(main.MdiChildren.OfType<EasyMenuForm>());

        main.TileVertical_ToolStripMenuItem.PerformClick();
        main.CasCadeToolStripMenuItem.PerformClick();
        main.Close_ToolStripMenuItem.PerformClick();
        Application.DoEvents();
        Assert.Empty(main.MdiChildren);
        Assert.False(main.Close_ToolStripMenuItem.Enabled);
        Assert.False(main.Print_ToolStripButton.Enabled);

        main.Main_ToolStripMenuItem.PerformClick();
        Assert.False(main.ToolStrip.Visible);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void NewSaveAsOpenAndRecentFiles()
    {
        // A slot saved empty (as Mono saves one never assigned) shows no entry.
        MainSetting.Default.LatestFile_6 = "";
        Start();
        Assert.False(main.LatestFile6_toolStripMenuItem.Available);
        string file = Path.Combine(dir, "set1.FNL");

        // New: the model dialog with its defaults (GP1), OK.
        dialogs.When<Dialog_Initialization>(d => d.AcceptButton.PerformClick());
        main.New_ToolStripMenuItem.PerformClick();
        FuncCodeForm made = FuncCodeWindows().Single();
        made.Activate();
        Application.DoEvents();
        Assert.True(main.Save_ToolStripMenuItem.Enabled && main.Edit_ToolStripMenuItem.Visible);

        // Save As puts the file at the top of the recent files.
        dialogs.WhenFileDialog(file);
        main.SaveAs_ToolStripMenuItem.PerformClick();
        Assert.True(File.Exists(file));
        Assert.Equal(file, MainSetting.Default.LatestFile_1);
        Assert.True(main.LatestFile1_toolStripMenuItem.Available);
        made.Close();

        // Open
        dialogs.WhenFileDialog(file);
        main.Open_ToolStripMenuItem.PerformClick();
        Assert.EndsWith("set1.FNL", FuncCodeWindows().Single().FuncCodeName);

        // Recent file 1 opens it again; a recent file that is gone is dropped from the list.
        main.LatestFile1_toolStripMenuItem.PerformClick();
        Assert.Equal(2, FuncCodeWindows().Length);
        MainSetting.Default.LatestFile_2 = MainSetting.Default.LatestFile_1;
        MainSetting.Default.LatestFile_1 = Path.Combine(dir, "gone.FNL");
        main.LatestFile1_toolStripMenuItem.PerformClick();
        Assert.Equal(file, MainSetting.Default.LatestFile_1);
        Assert.Equal("NoFile", MainSetting.Default.LatestFile_2);
        Assert.Single(dialogs.Messages);
    }

    [Fact]
    public void FunctionCodeMenuReadsTheSetOfAUnit()
    {
        Start();
        dialogs.When<Dialog_FileOrAmp>(d => d.Controls.OfType<Button>().Single(b => b.Text == ALRIRIO.Properties.Resources.Str_InvRead).PerformClick());
        dialogs.When<InfoDialog_CommRead>(d => { });    // closes itself when the read is done
        main.FuncCodeSet_ToolStripMenuItem.PerformClick();

        Assert.Equal("Function1", FuncCodeWindows().Single().FuncCodeName);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void LanguageChoiceAppliesAtTheNextStart()
    {
        // First start: the language dialog stores the choice.
        MainSetting.Default.SelectLanguage = "init";
        InitializationLanguageForm first = new InitializationLanguageForm();
        first.Controls.Find("LanguagecomboBox", true).OfType<ComboBox>().Single().SelectedIndex = 0;
        first.GetType().GetMethod("OKbutton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(first, new object[] { null, EventArgs.Empty });
        Assert.Equal("ja", MainSetting.Default.SelectLanguage);

        Start();
        Assert.Equal("ja-JP", Thread.CurrentThread.CurrentUICulture.Name);
        Assert.True(main.Japanese_ToolStripMenuItem.Checked);

        // The menu stores the new language; the running window keeps its own.
        main.English_ToolStripMenuItem.PerformClick();
        Assert.Equal("us", MainSetting.Default.SelectLanguage);
        Assert.False(main.Japanese_ToolStripMenuItem.Checked);
        main.Close();

        Start();
        Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
        Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
    }
}
