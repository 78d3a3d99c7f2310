/*
 * Checks the function-code set wrapper against definition CSVs shipped beside the test binary,
 * against files it writes itself, and against the simulated unit on amp 0, mostly by asserting the
 * integer return codes and per-code flags it reports. Each test instance gets its own temporary
 * folder, made in the constructor and removed in Dispose, so exported CSVs and function-code files
 * never pass between tests. NewGP1 builds the usual starting set, and EV1 sets are built inline so
 * that model, voltage and capacity all differ from the GP1 file or unit they meet. Writes to the
 * unit are read back through PrdAdaptor on unit 1.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

/// <summary>
/// 004: the function-code set (WrapFuncCodeCollection) as FuncCodeForm uses it: definition CSV, function-code file,
/// CSV import/export, comparisons, and the simulated units of the FLoader stand-in (unit 1 = GP1 = amp 0).
/// </summary>
public class WrapFuncCodeCollectionTests : IDisposable
{
    /// <summary>
    /// The Guid in "N" format adds 32 hex digits with no dashes, and xUnit makes a new instance for
    /// each test, so every test writes into a folder of its own.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "wraptest-" + Guid.NewGuid().ToString("N"));

    public WrapFuncCodeCollectionTests()
    {
        Directory.CreateDirectory(_dir);
    }

    public void Dispose()
    {
        // The recursive flag also removes the files a test left behind; a non-recursive delete
        // throws on a non-empty folder.
        Directory.Delete(_dir, true);
    }

    private static string DefineFile(string folder, string name)
    {
        // Definitions are found under the test binary's base directory as folder/JP/name, for
        // example GP1/JP/GP1_1000.csv.
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder, "JP", name);
    }

    /// <summary>New GP1 set: model 0, region 0 (Japan), 200V, 2.2kW.</summary>
    private static WrapFuncCodeCollection NewGP1(int region = 0)
    {
        WrapFuncCodeCollection c = new WrapFuncCodeCollection();
        // Here the path gets two trailing NUL characters, while the other init calls pass a plain
        // path; 0 is the success code asserted throughout.
        Assert.Equal(0, c.init(DefineFile("GP1", "GP1_1000.csv") + "\0\0", 0, region, 0, 3, 0));
        return c;
    }

    private string Path2(string name)
    {
        return Path.Combine(_dir, name);
    }

    [Fact]
    public void DefinitionFormatsAreTheProgramsAndTheExportReadsBack()
    {
        // The Format column (0 integer, 1 0.1 step, 2 0.01 step, 3 hex) becomes the program's data format (1, 3, 5; hex
        // = integer word with the hex flag); the attribute carries the decimals in its high byte (FuncCodeForm.setDecimal).
        string define = Path2("define.csv");
        using (WrapFuncCodeCollection c = NewGP1())
        {
            // The GP1 definition is exported as CSV and then loaded back as a definition, and the
            // loop below checks that the reloaded set and a fresh set give the same answers.
            Assert.Equal(0, c.exportFile(define));
        }
        using (WrapFuncCodeCollection c = new WrapFuncCodeCollection(), fresh = NewGP1())
        {
            Assert.Equal(0, c.init(define, 0, 0, 0, 3, 0));
            foreach (WrapFuncCodeCollection set in new[] { c, fresh })
            {
                // The high byte of the attribute is the decimal count and the low byte repeats the
                // format: F03 gives 0x0103 (one decimal, format 3) and C05 gives 0x0205 (two
                // decimals, format 5).
                Assert.Equal(new ushort[] { 3, 0x0103 }, new[] { set.getFuncCode("F03").getDataFormat(), set.getFuncCode("F03").getZokusei() });
                Assert.Equal(new ushort[] { 5, 0x0205 }, new[] { set.getFuncCode("C05").getDataFormat(), set.getFuncCode("C05").getZokusei() });
                Assert.Equal(new ushort[] { 1, 1, 1 }, new ushort[] { set.getFuncCode("E45").getDataFormat(), set.getFuncCode("E45").getZokusei(), set.getFuncCode("E45").getHexFlg() });
            }
        }
    }

    [Fact]
    public void DefinitionFileErrorsAreReported()
    {
        using (WrapFuncCodeCollection c = new WrapFuncCodeCollection())
        {
            // A missing file gives 3 and a header without a Code column gives 1. A file that loads
            // gives 0 even if some rows are bad: a default outside Min..Max (11 > 10) or one that
            // is not a number only sets that code's error flag.
            Assert.Equal(3, c.init(Path2("missing.csv"), 0, 0, 0, 3, 0));
            File.WriteAllText(Path2("bad.csv"), "Name,Max\nabc,1\n");
            Assert.Equal(1, c.init(Path2("bad.csv"), 0, 0, 0, 3, 0));
            File.WriteAllText(Path2("range.csv"), "Code,Min,Max,Default\nF01,0,10,11\nF02,0,10,x\nF03,0,10,5\n");
            Assert.Equal(0, c.init(Path2("range.csv"), 0, 0, 0, 3, 0));
            Assert.Equal(1, c.getFuncCode("F01").getErrorFlg());
            Assert.Equal(1, c.getFuncCode("F02").getErrorFlg());
            Assert.Equal(0, c.getFuncCode("F03").getErrorFlg());
        }
    }

    [Fact]
    public void FileReadRejectsOtherExtensionsAndOtherContent()
    {
        File.WriteAllText(Path2("x.tmp"), "not a function-code file\n");
        using (WrapFuncCodeCollection c = new WrapFuncCodeCollection())
        {
            // Both a .txt name and content that is not a function-code file give 1, and a missing
            // temporary file gives 3; the set is still not initialised after these failures.
            Assert.Equal(1, c.readFromFile(Path2("x.txt"), 0, Path2("x.tmp"), 0));
            Assert.Equal(1, c.readFromFile(Path2("x.FNL"), 0, Path2("x.tmp"), 0));
            Assert.Equal(3, c.readFromFile(Path2("x.FNL"), 0, Path2("none.tmp"), 0));
            Assert.False(c.isInit());
        }
    }

    [Fact]
    public void CsvImportMarksOutOfRangeAndUnknownCodesAndOtherHeaders()
    {
        string csv = Path2("set.csv");
        using (WrapFuncCodeCollection c = NewGP1())
        {
            Assert.Equal(0, c.exportToFile(csv));
        }
        // The appended rows add an unknown code and an F07 value of 99999, which is far beyond its
        // 3600.0 limit.
        File.AppendAllText(csv, "Z99,Unknown code,1,\nF07,Acceleration time 1,99999,s\n");
        using (WrapFuncCodeCollection c = NewGP1())
        {
            // The two imports, with last argument 1 and then 0, are separated by initNotFoundFunc,
            // and only the second import's results are asserted.
            Assert.Equal(0, c.importFromFile(csv, 0, 1));
            c.initNotFoundFunc();
            Assert.Equal(0, c.importFromFile(csv, 0, 0));
            // Out of range: not taken, marked as an error; unknown codes are listed.
            Assert.Equal(6.0, c.getFuncCode("F07").getValue());
            Assert.Equal(1, c.getFuncCode("F07").getErrorFlg());
            Assert.Equal(1, c.getNotFoundFuncCodeAllSum());
            Assert.Equal("Z99", c.getNotFoundFuncNo(0));
            Assert.Equal("Unknown code", c.getNotFoundFuncName(0));
        }
        // The header check names what differs: model, capacity, definition file and voltage.
        using (WrapFuncCodeCollection ev = new WrapFuncCodeCollection())
        {
            Assert.Equal(0, ev.init(DefineFile("EV1", "EV1_1100.csv"), 1, 0, 1, 2, 0));
            // The result is a bit mask, 1|2|4|8 = 15, with one bit for each header field that
            // differs; the EV1 set differs in all four. A missing file gives -1 even on a set that
            // was never initialised.
            Assert.Equal(1 | 2 | 4 | 8, ev.importFromFile(csv, 0, 1));
        }
        Assert.Equal(-1, new WrapFuncCodeCollection().importFromFile(Path2("none.csv"), 0, 1));
    }

    [Fact]
    public void CompareWithAFileOfAnotherModelListsTheCodesOnOneSide()
    {
        string fnl = Path2("cmp.FNL"), tmp = Path2("cmp.tmp");
        using (WrapFuncCodeCollection saved = NewGP1())
        {
            // The saved GP1 set is the file side of both comparisons below.
            saved.writeToFile(fnl, tmp);
        }
        using (WrapFuncCodeCollection ev = new WrapFuncCodeCollection())
        {
            Assert.Equal(0, ev.init(DefineFile("EV1", "EV1_1100.csv"), 1, 0, 1, 2, 0));
            unsafe
            {
                int result, own, file;
                // The results come back through pointers, hence the unsafe block. The file side
                // reports 0x11, the same value the GP1 unit reports in
                // UnitChecksAndInitialiseUseTheSimulatedUnit.
                ev.compareToFileKisyu(fnl, 1, &result, &own, &file, tmp, 0);
                Assert.Equal(0, result);
                Assert.Equal(0x21, own);
                Assert.Equal(0x11, file);
            }
            // C21 exists only in the EV1 set, and E45 only in the file, whose name is taken from
            // that file.
            Assert.Equal(0, ev.compareToFile(fnl, 1, tmp, 0));
            Assert.Contains(ev.getTargetNoExistFuncCode(), f => f.getCode() == "C21");
            WrapFuncCode e45 = Array.Find(ev.getOriginNoExistFuncCode(), f => f.getCode() == "E45");
            Assert.Equal("LCD monitor items", e45.getName());
        }
    }

    [Fact]
    public void ChangeDefineFileKeepsChangedValuesOnly()
    {
        using (WrapFuncCodeCollection c = NewGP1())
        {
            // F07 is changed and given user bit 1 before the region is switched to 2 with the same
            // definition file. The changed value and bit survive, the untouched F03 takes the
            // definition default of 50.0, and a missing definition gives 3.
            c.getFuncCode("F07").setValue(9.9, 0);
            c.getFuncCode("F07").setUserDefineBitArray(1);
            Assert.Equal(0, c.changeDefineFile(c.getOpenDspFile(), 0, 2, 0, 3, 0));
            Assert.Equal(9.9, c.getFuncCode("F07").getValue());
            Assert.Equal(1, c.getFuncCode("F07").getUserDefineBitArray());
            Assert.Equal(50.0, c.getFuncCode("F03").getValue());
            Assert.Equal(2, c.getRegion());
            Assert.Equal(3, c.changeDefineFile(Path2("none.csv"), 0, 0, 0, 3, 0));
        }
    }

    [Fact]
    public void ValueRulesCancelWordsHexAndRange()
    {
        using (WrapFuncCodeCollection c = NewGP1())
        {
            WrapFuncCode f07 = c.getFuncCode("F07"), e45 = c.getFuncCode("E45"), f11 = c.getFuncCode("F11");
            // checkValue returns 0 to accept and 1 to reject: 3600.0 is F07's limit and 3600.1 is
            // one step beyond it. "OFF" passes only for F11, and E45 takes hex but not 1.5.
            Assert.Equal(0, f07.checkValue("3600.0"));
            Assert.Equal(1, f07.checkValue("3600.1"));
            Assert.Equal(1, f07.checkValue("OFF"));
            Assert.Equal(0, f11.checkValue("OFF"));
            Assert.Equal(0, e45.checkValue("0x00FF"));
            Assert.Equal(1, e45.checkValue("1.5"));
            // Errors raised in native code reach the test as SEHException, both here and for an
            // unknown code below.
            Assert.Throws<System.Runtime.InteropServices.SEHException>(() => e45.setValue("0x1.8", 0));
            f07.setValue(7.0, 0);
            Assert.Equal(1, f07.getChangeFlg());
            f07.setErrorFlg(1);
            f07.setErrorCode(31);
            // clearError resets both the error flag and the error code.
            c.clearError();
            Assert.Equal(0, f07.getErrorFlg());
            Assert.Equal(0, f07.getErrorCode());
            Assert.Throws<System.Runtime.InteropServices.SEHException>(() => c.getFuncCode("X99"));
        }
    }

    [Fact]
    public void KwHpTableAndSpeedUnitSwitch()
    {
        // These are static kW/HP table lookups. Under model 0, P99 is the trigger for P02, and a
        // P99 value of 1 displays HP; model 1 has no entry, so the call returns false.
        Assert.True(WrapFuncCode.IsKwHpTriggerCode(0, "P99"));
        Assert.True(WrapFuncCode.IsKwHpSwitchCode(0, "P02"));
        Assert.Equal("P99", WrapFuncCode.GetKwHpTriggerCode(0, "P02"));
        string unit = "";
        Assert.True(WrapFuncCode.GetKwHpDisplayUnit(0, "P99", 1, ref unit));
        Assert.Equal("HP", unit);
        Assert.False(WrapFuncCode.GetKwHpDisplayUnit(1, "P99", 1, ref unit));
        using (WrapFuncCodeCollection c = NewGP1())
        {
            Assert.True(c.getFuncCode("P99").IsKwHpTriggerCode());
            Assert.False(c.getFuncCode("P02").IsKwHpTriggerCode());
        }
        using (WrapFuncCodeCollection ev = new WrapFuncCodeCollection())
        {
            Assert.Equal(0, ev.init(DefineFile("EV1", "EV1_1100.csv"), 1, 0, 1, 2, 0));
            Assert.Equal("r/min", ev.getFuncCode("C05").getUnit());
            Assert.True(ev.getFuncCode("C21").IsUnitChangeCode("C21"));
            // Setting C21 to 1 changes C05's unit from r/min to m/min, while F03 stays in Hz.
            ev.getFuncCode("C21").setValue(1.0, 0);
            Assert.Equal("m/min", ev.getFuncCode("C05").getUnit());
            Assert.Equal("Hz", ev.getFuncCode("F03").getUnit());
        }
    }

    [Fact]
    public void EmptySetTakesTheUnitsModelAndWritesAUserList()
    {
        using (WrapFuncCodeCollection c = new WrapFuncCodeCollection())
        {
            // With no definition loaded, model 0, voltage 2 and capacity 220 are taken from the
            // unit on amp 0.
            c.SetModelFromInverter(0);
            Assert.Equal(0, c.getModelCode());
            Assert.Equal((ushort)2, c.getVoltage());
            Assert.Equal((ushort)220, c.getCapacity());
            Assert.Equal(0, c.readFromInverter("", 0, 0, 0, 0, 0));

            // A user list goes to the current target (amp 0).
            c.getFuncCode("F08").setValue(44.4, 0);
            // The unit holds F08 as a raw word in 0.1 steps, so 44.4 is read back as 444.
            Assert.True(c.writeUserDefToInverter(new ArrayList { "F08" }));
            Assert.Equal(444, PrdAdaptor.ReadFuncCode(1, "F08"));
        }
    }

    [Fact]
    public void UnitChecksAndInitialiseUseTheSimulatedUnit()
    {
        using (WrapFuncCodeCollection c = NewGP1())
        {
            bool model, generation, optional, fileModel;
            int inv, file;
            Assert.Equal("GP1", c.IsSameModelAsInverterGeneOptCheck(out model, out generation, out optional, out fileModel, out inv, out file));
            Assert.True(model && generation && fileModel);
            Assert.Equal(0x11, inv);
            Assert.True(c.IsSameModelAsInverter());
            Assert.Equal(0, c.checkDifferenceVoltCapa(0, 3, 0));
            Assert.Equal(0, c.getCopyMode());
            // The unit on amp 0 initialises with the model's first entry, "H03=1 ...".
            Assert.Equal(0, c.FuncSafeInit(0, 0, 0, 0, "H03=1 Initialize all function codes"));
            Assert.Equal(0, c.compareToInverter(0, 0, 0, 0, 0, 0));
            Assert.Equal(0.0, c.getFuncCode("H03").getComparisonValue());     // initialised: H03 back to its default
        }
        using (WrapFuncCodeCollection ev = new WrapFuncCodeCollection())
        {
            // This EV1 set (arguments 1,0,0,1,0) does not match the GP1 unit, and its copy mode is
            // 1, where the GP1 set gives 0. Reading with arguments 1 and 7 returns 5.
            Assert.Equal(0, ev.init(DefineFile("EV1", "EV1_1100.csv"), 1, 0, 0, 1, 0));
            Assert.False(ev.IsSameModelAsInverter());
            Assert.Equal(0, ev.checkDifferenceVoltCapa(0, 0, 0));
            Assert.Equal(1, ev.getCopyMode());
            Assert.Equal(5, ev.readFromInverter("", 1, 7, 0, 0, 0));
        }
    }
}
