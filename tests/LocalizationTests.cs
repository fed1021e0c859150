/*
 * Tests how the Brand dictionary that TestStart.Run makes current turns a uid, an optional vid, a
 * default value and parameters into labels, tooltips and sizes. The device that TestStart
 * registers selects label variants, so the tests change its hardware header, configuration version
 * and spec id. LanguageDictionary.Current is global and each test's constructor resets it, so
 * LoadsFromAFileAndFallsBackWhenNothingLoads can replace it.
 */
using System;
using System.Globalization;
using System.IO;
using Jalterex.Wpf.Localization;
using UI.Core.Localization;
using Xunit;

namespace UI.Core.Tests
{
    /// <summary>
    /// Translations through the current XmlLanguageDictionary.
    /// </summary>
    public class LocalizationTests
    {
        public LocalizationTests()
        {
            TestStart.Run();
        }

        private static object Translate(string uid, string vid, object defaultValue, params object[] parameters)
        {
            // Asking for object lets a label come back as a string and a tooltip as a
            // ToolTipObject.
            return LanguageDictionary.Current.Translate(uid, vid, defaultValue, typeof(object), parameters);
        }

        [Fact]
        public void LabelIsTheLastVariantThatFitsTheDevice()
        {
            Assert.Equal("Sleep mode", LanguageDictionary.Current.Translate("150", null, "?"));

            // Each step keeps the earlier settings, so the spec 5 label is expected with HW3,
            // version 9.0 and spec id 5 all set.
            TestStart.Device.HardwareVersion.Header = "HW3";
            Assert.Equal("Sleep mode (HW2)", Translate("150", null, "?"));

            TestStart.Device.ConfigurationVersion = new Version(9, 0);
            Assert.Equal("Sleep mode (9.0)", Translate("150", null, "?"));

            TestStart.Device.SpecId = 5;
            Assert.Equal("Sleep mode (spec 5)", Translate("150", null, "?"));
            Assert.Equal("?", Translate("151", null, "?"));
        }

        [Fact]
        public void OptionAndCollectionLabelsFillTheirPlaceholders()
        {
            // The first parameter fills {Min}, and without parameters the placeholder is left as
            // written.
            Assert.Equal("Deep sleep after 30 s", Translate("150.2", null, "?", 30, 60));
            Assert.Equal("Deep sleep after {Min} s", Translate("150.2", null, "?"));
            // A null parameter is expected to print as Unknown.
            Assert.Equal("Inputs 1 to Unknown", Translate("151.2.300", null, "?", null, null, null, 1));
            Assert.Equal("?", Translate("150.7", null, "?"));
        }

        [Fact]
        public void TooltipsCarryHeaderBodyAndHelp()
        {
            // The header is the parameter's label and the body is filled with 1 and 10; the vid is
            // only used as the body when the entry has none, as the 300.5 case shows.
            var tooltip = Assert.IsType<ToolTipObject>(Translate("150.Tooltip", "?", null, 1, 10));
            Assert.Equal("Sleep mode", tooltip.ToolTipHeader);
            Assert.Equal("How the device sleeps, from 1 to 10", tooltip.ToolTipBody);
            Assert.Equal("A deeper sleep saves more power.", tooltip.HelpObject.DescriptionBody);

            var optionTooltip = Assert.IsType<ToolTipObject>(Translate("150.2.Tooltip", "?", null, 5, 50));
            // The header keeps its placeholder while the body is filled, and an option without
            // help has a null HelpObject.
            Assert.Equal("Deep sleep after {Min} s", optionTooltip.ToolTipHeader);
            Assert.Equal("Sleeps after 5 s, up to 50 s", optionTooltip.ToolTipBody);
            Assert.Null(optionTooltip.HelpObject);

            // Id is the leading parameter part of the uid, here 151 from 151.2.300.
            Assert.Equal("151", Assert.IsType<ToolTipObject>(Translate("151.2.300.Tooltip", "?", null)).Id);
            var headerOnly = Assert.IsType<ToolTipObject>(Translate("300.5.Tooltip", "No help", null));
            Assert.Equal("No help", headerOnly.ToolTipBody);
            Assert.Equal("300", headerOnly.Id);
        }

        [Fact]
        public void ControlWidthsConvertToTheTypeAsked()
        {
            // The uid and vid match whatever their case. A missing size, a type the value can't be
            // converted to, or an unknown control gives the default.
            Assert.Equal(120.0, LanguageDictionary.Current.Translate("control.name", "Width", 0.0, typeof(double)));
            Assert.Equal(60, LanguageDictionary.Current.Translate("Control.Name", "MinWidth", -1, typeof(int)));
            Assert.Equal(0, LanguageDictionary.Current.Translate("Control.Name", "maxwidth", -1, typeof(int)));
            Assert.Equal(-1, LanguageDictionary.Current.Translate("Control.Name", "height", -1, typeof(int)));
            Assert.Equal(-1, LanguageDictionary.Current.Translate("Control.Name", "width", -1, typeof(Guid)));
            Assert.Equal(-1, LanguageDictionary.Current.Translate("Control.Other", "width", -1, typeof(int)));
        }

        [Fact]
        public void LoadsFromAFileAndFallsBackWhenNothingLoads()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "<LocalizationRoot><Parameter Id=\"7\"><Label>From file</Label></Parameter></LocalizationRoot>");
            LanguageDictionary.Current = new XmlLanguageDictionary(new CultureInfo("en"), path, false);
            Assert.Equal("From file", Translate("7", null, "?"));

            // A truncated file causes no exception, and every lookup returns its default.
            File.WriteAllText(path, "<LocalizationRoot><Parameter");
            LanguageDictionary.Current = new XmlLanguageDictionary(new CultureInfo("en"), path, false);
            Assert.Equal("?", Translate("7", null, "?"));
            File.Delete(path);

            // With true and a name that is not found, both labels and sizes fall back to the
            // default.
            LanguageDictionary.Current = new XmlLanguageDictionary(new CultureInfo("en"), "Brand.Localization.xx.xml", true);
            Assert.Equal("?", Translate("150", null, "?"));
            Assert.Equal("?", Translate("Control.Name", "width", "?"));
        }
    }
}
