using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

/// <summary>
/// The program's resources: every string and image the code reads, and the layout of every form that asks for one,
/// resolve in English and in Japanese.
/// </summary>
public class ResourceTests
{
    static readonly Assembly Program = typeof(ALRIRIO.MainForm).Assembly;

    [Theory]
    [InlineData("ALRIRIO.Properties.Resources")]
    [InlineData("ALRIRIO.CustomizableLogicResources")]
    public void EveryResourceTheCodeReadsHasAValueInBothLanguages(string className)
    {
        Type type = Program.GetType(className);
        PropertyInfo culture = type.GetProperty("Culture", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        var props = type.GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
            .Where(p => p.PropertyType != typeof(CultureInfo) && p.PropertyType != typeof(ResourceManager)).ToList();
        var texts = new System.Collections.Generic.Dictionary<string, object[]>();
        foreach (string name in new[] { "en", "ja" })
        {
            culture.SetValue(null, new CultureInfo(name));
            texts[name] = props.Select(p => p.GetValue(null)).ToArray();
            var missing = props.Where((p, i) => texts[name][i] == null).Select(p => p.Name).ToList();
            Assert.True(missing.Count == 0, name + ": " + string.Join(", ", missing));
        }
        culture.SetValue(null, null);
        int translated = props.Where((p, i) => p.PropertyType == typeof(string) && !Equals(texts["en"][i], texts["ja"][i])).Count();
        Assert.True(translated > props.Count(p => p.PropertyType == typeof(string)) / 2);
    }

    [Fact]
    public void EveryFormLayoutBelongsToAFormAndHasJapaneseTexts()
    {
        var layouts = Program.GetManifestResourceNames().Select(n => n.Substring(0, n.Length - ".resources".Length))
            .Where(n => n != "ALRIRIO.Properties.Resources" && n != "ALRIRIO.CustomizableLogicResources").ToList();
        Assert.True(layouts.Count > 40);
        foreach (string name in layouts)
        {
            Type form = Program.GetType(name);
            Assert.True(form != null, name + " names no class");
            var texts = new System.ComponentModel.ComponentResourceManager(form)
                .GetResourceSet(new CultureInfo("ja"), true, false);
            Assert.True(texts != null, name + " has no Japanese texts");
        }
    }
}
