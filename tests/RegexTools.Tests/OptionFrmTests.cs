/*
 * Tests the options dialog against the config file that sits beside the program. Saving writes
 * DefaultRegexString, IgnoreCase and HightlightColor to appSettings, and new dialogs and main
 * forms pick them up. Cancelling writes nothing. Empty values fall back to defaults, which a
 * separate AppDomain checks by loading its own config file. Because the real config outlives the
 * temp folder, the save test puts the values back afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace RegexTools.Tests
{
    public class OptionFrmTests : FormTest
    {
        /// <summary>
        /// The channels 128, 64 and 0 are 80, 40 and 00 in hex, so this colour is saved as #804000.
        /// </summary>
        private static readonly Color Picked = Color.FromArgb(128, 64, 0);

        // The settings go into the config beside the program, not into the working folder.
        private static readonly string Config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegexTools.exe.config");

        private static string Saved(string key)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Config);
            // Returns the value attribute of the add element whose key matches.
            return ((XmlElement)doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']")).GetAttribute("value");
        }

        [Fact]
        public void SaveWritesTheFileShowsTheValuesAgainAndFindUsesThemAtOnce()
        {
            RegexOptionFrm options = new RegexOptionFrm();
            options.Show();
            Find<TextBox>(options, "txtRegexString").Text = @"abc\d+";
            Find<CheckBox>(options, "cbIgnoreCase").Checked = true;
            Find<Label>(options, "lblHightlightColor").BackColor = Picked;
            try
            {
                Find<Button>(options, "btnSave").PerformClick();
                Assert.Equal(@"abc\d+", Saved("DefaultRegexString"));
                Assert.Equal("True", Saved("IgnoreCase"));
                Assert.Equal("#804000", Saved("HightlightColor"));

                // This second dialog is never shown, yet it already holds the saved values, so it
                // reads them when it is constructed.
                RegexOptionFrm again = new RegexOptionFrm();
                Assert.Equal(@"abc\d+", Find<TextBox>(again, "txtRegexString").Text);
                Assert.True(Find<CheckBox>(again, "cbIgnoreCase").Checked);
                Assert.Equal(Picked.ToArgb(), Find<Label>(again, "lblHightlightColor").BackColor.ToArgb());

                mainFrm frm = new mainFrm();
                frm.Show();
                Assert.Equal(@"abc\d+", Find<TextBox>(frm, "txtRegexStr").Text);
                Find<TextBox>(frm, "txtString").Text = "xx ABC12 yy";
                Click(frm, "tsmRegexFind");
                RichTextBox result = Find<RichTextBox>(frm, "txtResult");
                // ABC12 starts at index 3 and is five characters long. With ignore case on, abc\d+
                // matches it, so it takes the picked colour in bold.
                result.Select(3, 5);
                Assert.Equal(Picked.ToArgb(), result.SelectionColor.ToArgb());
                Assert.True(result.SelectionFont.Bold);
                frm.Close();
            }
            finally
            {
                // The config file is outside the temp folder and outlives the test, so the
                // settings are reset even after a failed assertion. CancelSavesNothing relies on
                // these empty and false values.
                AppSittings.DefaultRegexString = string.Empty;
                AppSittings.IgnoreCase = false;
                AppSittings.HightlightColor = string.Empty;
            }
        }

        [Fact]
        public void CancelSavesNothing()
        {
            // The whole config text is captured before the dialog opens, for comparison after the
            // cancel.
            string before = File.ReadAllText(Config);
            RegexOptionFrm options = new RegexOptionFrm();
            options.Show();
            Find<TextBox>(options, "txtRegexString").Text = "zzz";
            Find<CheckBox>(options, "cbIgnoreCase").Checked = true;
            Find<Button>(options, "btnCannel").PerformClick();
            Assert.True(options.IsDisposed);
            Assert.Equal(before, File.ReadAllText(Config));
            Assert.Equal(string.Empty, AppSittings.DefaultRegexString);
            Assert.False(AppSittings.IgnoreCase);
        }

        [Fact]
        public void EmptyConfigValuesGiveTheDefaults()
        {
            // The path is relative to the test's temp working folder.
            string config = Path.GetFullPath("empty.config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"DefaultRegexString\" value=\"\" />"
                + "<add key=\"IgnoreCase\" value=\"\" /><add key=\"HightlightColor\" value=\"\" /></appSettings></configuration>");
            // Each AppDomain reads its own configuration file, so AppSittings in the new domain
            // sees only the empty values. The shared ApplicationBase lets that domain load the
            // program's assembly.
            AppDomain domain = AppDomain.CreateDomain("empty config", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // ReadSettings is static, so DoCallBack can run it in the other domain. It hands
                // back its result as a string through SetData, which can cross domains.
                domain.DoCallBack(ReadSettings);
                // Empty values give an empty pattern, False for ignore case and Red for the
                // highlight colour.
                Assert.Equal("[][False][Red]", domain.GetData("settings"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ReadSettings()
        {
            AppDomain.CurrentDomain.SetData("settings",
                "[" + AppSittings.DefaultRegexString + "][" + AppSittings.IgnoreCase + "][" + AppSittings.HightlightColor + "]");
        }
    }
}
