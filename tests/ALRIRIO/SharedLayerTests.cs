using System;
using System.IO;
using ALRIRIO;
using ALRIRIO.FormSource.MainForm.SettingFile;
using Xunit;

/// <summary>
/// 002's shared layer on the shipped data: the INI reader the screens use (CIniReadCustom over cIni), the model INI path
/// of Common, the customizable-logic settings (CustomizableLogicIni) and the refusal of a bad model index (API).
/// </summary>
public class SharedLayerTests
{
    [Fact]
    public void ModelIniPathComesFromXLoaderIni()
    {
        MainSetting.Default.Language = "ja";
        string path = Common.GetKisyuIniPath(2);    // CL1
        Assert.EndsWith("CL1\\CL1_ja-jp.ini", path);
        Assert.Equal("H121", new CIniReadCustom(path).GetIniString("PasswordProtect", "FncK221"));
    }

    [Fact]
    public void IniIsReadCaseInsensitivelyAndWrittenInPlace()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
        File.WriteAllText(file, "[Sec]\r\nKey = \"v1\"\r\n;C=1\r\n[Other]\r\nN=5\r\n");
        try
        {
            CIniReadCustom ini = new CIniReadCustom(file);
            Assert.Equal("v1", ini.GetIniString("SEC", "key"));
            Assert.Equal("", ini.GetIniString("Sec", ";C"));
            Assert.Equal(7, ini.GetIniInt("Other", "Missing", 7));

            ini.SetIniString("sec", "KEY", "v2");
            ini.SetIniString("Sec", "New", "3");
            ini.SetIniString("Added", "A", "b");
            Assert.Equal("v2", ini.GetIniString("Sec", "Key"));
            Assert.Equal(3, ini.GetIniInt("Sec", "New", 0));
            Assert.Equal(0, ini.GetIniInt("Other", "New", 0));
            Assert.Equal("b", ini.GetIniString("Added", "A"));
            Assert.Equal("", new CIniReadCustom(file + ".none").GetIniString("Sec", "Key"));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void CustomizableLogicSettingsComeFromTheShippedIni()
    {
        CustomizableLogicIni.Read();
        Assert.Equal(5, CustomizableLogicIni.CSTMINF.MaxNestFB);

        // The customizable model of the loader (CL1) is a key of the settings, as Dialog_Initialization checks it.
        ushort kisyu, generation, optional, kisyuId;
        API.ToFormat17Kisyu(2, out kisyu, out generation, out optional, out kisyuId);
        CustomizableLogicKisyuInfo info = new CustomizableLogicKisyuInfo { KisyuCode = kisyu, GenerationCode = generation, LiftType = optional, KisyuIdCode = kisyuId };
        Assert.True(CustomizableLogicIni.KISYU.Ini.ContainsKey(info));

        // The start-up inverter is that model, with the step count of its function-code set version.
        CustomizableLogicInverterInfo inverter = CustomizableLogicIni.STARTUP.Inverter;
        Assert.True(inverter.Kisyu.Equals(info));
        Assert.Equal(64, inverter.Kisyu.Ini.StepNumList.FindFromRomVersion(inverter.FuncCodeSetVersion, false).MaxNumStep);
    }

    [Fact]
    public void LoaderListOfAnUnknownModelIsRefused()
    {
        Assert.Throws<ArgumentException>(() => API.GetRegionList(9));
    }
}
