/*
 * Drives the main form's Find, Split and Check menu commands and the About box. The form is filled
 * through its named text boxes, each command is clicked through the menu strip, and the text,
 * colour and boldness left in the result box are then checked. Patterns are matched
 * case-sensitively because ignore case is off in the default settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace RegexTools.Tests
{
    public class MainFrmTests : FormTest
    {
        /// <summary>
        /// The digit runs are 12, 345, 7 and 6; the line break separates the two lines for the
        /// per-line split.
        /// </summary>
        private static readonly string TwoLines = "Order 12 and 345, ref AB7" + Environment.NewLine + "line 6 two";

        private mainFrm Open(string text, string pattern)
        {
            mainFrm frm = new mainFrm();
            frm.Show();
            Find<TextBox>(frm, "txtString").Text = text;
            Find<TextBox>(frm, "txtRegexStr").Text = pattern;
            return frm;
        }

        [Fact]
        public void FindHighlightsEveryMatchBoldInTheHighlightColour()
        {
            mainFrm frm = Open(TwoLines, @"\d+");
            Click(frm, "tsmRegexFind");
            RichTextBox result = Find<RichTextBox>(frm, "txtResult");
            string shown = result.Text;
            // The RichTextBox returns the line break as \n, whatever Environment.NewLine is.
            Assert.Equal("Order 12 and 345, ref AB7\nline 6 two", shown);
            // Mono's RichTextBox reads a line break's selection across the break, so it is skipped.
            for (int i = 0; i < shown.Length; i++)
            {
                if (shown[i] == '\n')
                {
                    continue;
                }
                result.Select(i, 1);
                bool digit = char.IsDigit(shown[i]);
                Assert.Equal(digit, result.SelectionFont.Bold);
                // Red is the highlight colour when none is configured.
                Assert.Equal(digit ? Color.Red.ToArgb() : Color.Black.ToArgb(), result.SelectionColor.ToArgb());
            }
            frm.Close();
        }

        [Fact]
        public void SplitNumbersOnlyTheNonEmptyPiecesAcrossLines()
        {
            mainFrm frm = Open(TwoLines, @"\d+");
            Click(frm, "tsmRegexSplit");
            // Each line is split on its own, and numbering runs on across lines. The first line
            // gives "Order ", " and ", ", ref AB" and an empty piece after 7, which is skipped;
            // the second gives "line " and " two". The trailing "" comes from the final line
            // break.
            Assert.Equal(new[] { "0: Order ", "1:  and ", "2: , ref AB", "3: line ", "4:  two", "" },
                Find<RichTextBox>(frm, "txtResult").Text.Replace("\r\n", "\n").Split('\n'));

            // Ignore case is off, so "b" does not split at "B".
            Find<TextBox>(frm, "txtString").Text = "aBcbd";
            Find<TextBox>(frm, "txtRegexStr").Text = "b";
            Click(frm, "tsmRegexSplit");
            // Splitting "aBcbd" on "b" matches only the lower-case b at index 3, giving "aBc" and
            // "d".
            Assert.Equal("0: aBc\n1: d\n", Find<RichTextBox>(frm, "txtResult").Text.Replace("\r\n", "\n"));
            frm.Close();
        }

        [Fact]
        public void CheckShowsGreenOnAMatchAndRedWithout()
        {
            mainFrm frm = Open(TwoLines, "line");
            RichTextBox result = Find<RichTextBox>(frm, "txtResult");
            Click(frm, "tsmRegexCheck");
            Assert.Equal("字串包含和当前表达式相匹配的内容", result.Text);
            result.Select(0, 1);
            Assert.Equal(Color.Green.ToArgb(), result.SelectionColor.ToArgb());

            // Ignore case is off, so "LINE" does not match "line".
            Find<TextBox>(frm, "txtRegexStr").Text = "LINE";
            Click(frm, "tsmRegexCheck");
            Assert.Equal("字串包不含和当前表达式相匹配的内容", result.Text);
            result.Select(0, 1);
            Assert.Equal(Color.Red.ToArgb(), result.SelectionColor.ToArgb());
            frm.Close();
        }

        [Fact]
        public void AnInvalidPatternIsReportedAndLeavesTheResultAlone()
        {
            mainFrm frm = Open(TwoLines, "(Order");
            RichTextBox result = Find<RichTextBox>(frm, "txtResult");
            foreach (string item in new[] { "tsmRegexSplit", "tsmRegexCheck", "tsmRegexFind" })
            {
                Assert.Equal(1, CloseMessageBoxes(() => Click(frm, item)));
                // "(Order" has an unclosed group. Split and Check leave the result empty, while
                // Find has already copied the input text into it when the error is reported.
                Assert.Equal(item == "tsmRegexFind" ? TwoLines.Replace("\r\n", "\n") : string.Empty, result.Text);
            }
            frm.Close();
        }

        [Fact]
        public void AboutBoxShowsNameAndVersionAndClosesOnOk()
        {
            AboutBox about = new AboutBox();
            about.Show();
            Assert.Equal("关于", about.Text);
            // These values come from the assembly's product and version attributes.
            Assert.Equal("Regex Tool", Find<Label>(about, "lblProductName").Text);
            Assert.Equal("版本 1.0.0.0", Find<Label>(about, "lblVersion").Text);
            Find<Button>(about, "btnOK").PerformClick();
            // Closing a form opened with Show disposes it.
            Assert.True(about.IsDisposed);
        }
    }
}
