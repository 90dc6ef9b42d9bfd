/*
 * The main form that tests a regular expression against a source text. It puts the default pattern
 * from AppSittings in the pattern box and builds the library menu from RegexLibrary. Find, split
 * and check each read AppSittings.IgnoreCase when clicked and compile the trimmed pattern text. An
 * invalid pattern ends the action with a message box. Results go to the read-only rich text box:
 * highlighted matches, numbered pieces or a coloured yes/no message. A library menu item copies
 * its stored pattern into the pattern box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using RegexTools.Properties;

namespace RegexTools
{
    public partial class mainFrm : Form
    {
        public mainFrm()
        {
            InitializeComponent();
            txtRegexStr.Text = AppSittings.DefaultRegexString;
            // If the library file is missing, this call creates it before building the menu.
            fillRegexLibMenu();
        }

        private void txtString_TextChanged(object sender, EventArgs e)
        {
            // Clears old results when the source text is edited, so highlights or pieces from an
            // earlier run never sit beside changed text.
            txtResult.ResetText();
            txtResult.Text = string.Empty;
        }

        #region 正规表达式处理菜单

        /// <summary>
        /// 查找
        /// </summary>
        private void tsmRegexFind_Click(object sender, EventArgs e)
        {
            txtResult.ResetText();
            // The source text is copied in before the pattern is compiled, so an invalid pattern
            // leaves it shown with no highlighting.
            txtResult.Text = txtString.Text;
            Regex reg;

            try
            {
                //获取是否忽略大小写配置
                if (AppSittings.IgnoreCase)
                {
                    reg = new Regex(txtRegexStr.Text.Trim(), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                }
                else
                {
                    reg = new Regex(txtRegexStr.Text.Trim(), RegexOptions.Compiled);
                }
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show("正规表达式有误！\n" + ex.Message);
                return;
            }

            // One bold font, built from the form's font, serves every highlighted match.
            Font boldFont = new Font(Font, FontStyle.Bold);
            //显示处理字串
            for (Match m = reg.Match(txtString.Text.Replace("\r\n", " ")); m.Success; m = m.NextMatch())
            {
                // Zero-length matches, such as those of "a*" at positions without an 'a', are
                // skipped because there is nothing to colour.
                if (m.Groups[0].ToString() != string.Empty)
                {
                    // Match positions come from the text with each "\r\n" turned into one space.
                    // The rich text box holds a line break as one character, so the positions line
                    // up. For "ab\r\ncd", "cd" matches at index 3, which is where 'c' sits in the
                    // box. The space also lets a pattern match across a line break.
                    txtResult.Select(m.Index, m.Length);
                    // HightlightColor is an HTML colour string, such as "#FF0000" or "Red", parsed
                    // again for each match.
                    txtResult.SelectionColor = ColorTranslator.FromHtml(AppSittings.HightlightColor);
                    txtResult.SelectionFont = boldFont;
                }
            }
            txtResult.Refresh();
        }

        /// <summary>
        /// 分割
        /// </summary>
        private void tsmRegexSplit_Click(object sender, EventArgs e)
        {
            txtResult.ResetText();
            txtResult.Text = string.Empty;
            Regex reg;
            try
            {
                // Like find, split ignores case only when AppSittings.IgnoreCase is set.
                reg = new Regex(txtRegexStr.Text.Trim(), AppSittings.IgnoreCase ? RegexOptions.IgnoreCase | RegexOptions.Compiled : RegexOptions.Compiled);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show("正规表达式有误！\n" + ex.Message);
                return;
            }
            int i = 0;
            // Line breaks are removed rather than replaced, so adjacent lines join: "ab\r\ncd" is
            // split as "abcd". If the pattern has capture groups, Regex.Split also returns the
            // captured text as pieces.
            foreach (string substring in reg.Split(txtString.Text.Replace(Environment.NewLine, "")))
            {
                // Empty pieces from adjacent or edge delimiters are dropped, and only kept pieces
                // are numbered. Splitting "a,,b" on "," gives "a", "" and "b", shown as "0: a" and
                // "1: b".
                if (substring != string.Empty)
                {
                    txtResult.AppendText(i + ": " + substring + "\r\n");
                    i++;
                }
            }
            txtResult.Refresh();
        }

        /// <summary>
        /// 验证
        /// </summary>
        private void tsmRegexCheck_Click(object sender, EventArgs e)
        {
            txtResult.ResetText();
            txtResult.Text = string.Empty;
            Regex reg;
            try
            {
                reg = new Regex(txtRegexStr.Text.Trim(), AppSittings.IgnoreCase ? RegexOptions.IgnoreCase | RegexOptions.Compiled : RegexOptions.Compiled);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show("正规表达式有误！\n" + ex.Message);
                return;
            }
            // Tests the raw text, line breaks included. IsMatch succeeds if any part of the text
            // matches, so it checks the whole string only when the pattern is anchored.
            if (reg.IsMatch(txtString.Text))
            {
                txtResult.Text = "字串包含和当前表达式相匹配的内容";
                // Selecting all before setting the colour tints the whole message, green for a
                // match and red for none.
                txtResult.SelectAll();
                txtResult.SelectionColor = Color.Green;
            }
            else
            {
                txtResult.Text = "字串包不含和当前表达式相匹配的内容";
                txtResult.SelectAll();
                txtResult.SelectionColor = Color.Red;
            }

        }

        #endregion

        #region 工具菜单

        /// <summary>
        /// 工具 - 选项
        /// </summary>
        private void tsmToolOption_Click(object sender, EventArgs e)
        {
            // The dialog is modal. Any setting it changes applies at the next find, split or
            // check, since each reads AppSittings when clicked.
            new RegexOptionFrm { MdiParent = MdiParent }.ShowDialog();
        }

        /// <summary>
        /// 工具 - 正规表达式库 - 管理
        /// </summary>
        private void tsmConfigRegexLibManage_Click(object sender, EventArgs e)
        {
            try
            {
                new RegexLibraryFrm { MdiParent = MdiParent }.ShowDialog(this);
            }
            catch (System.Xml.XmlException ex)
            {
                // A library that cannot be read is kept as it is, as at start; 初始化 resets it.
                MessageBox.Show("正规表达式库读取失败！\n" + ex.Message);
            }
        }
        /// <summary>
        /// 工具 - 正规表达式库 - 初始化
        /// </summary>
        private void tsmConfigRegexLibFirest_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("确定初始化正规表达式库？\n此操作将会丢失所有现有正规表达式库内容，建议在正规表达式库被损坏后使用！", "确定初始化", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result.ToString() == "Yes")
            {
                // Recreating the library discards its current content. The menu is rebuilt at once
                // so its entries match the new file.
                RegexLibrary.CreatRegexLibrary();
                fillRegexLibMenu();
            }
        }

        #endregion

        #region 从XML中填充正规表达式库

        /// <summary>
        /// 从XML中填充正规表达式库
        /// </summary>
        public void fillRegexLibMenu()
        {
            try
            {
                // Clearing first lets this method run again after initialization without
                // duplicating entries.
                tsmRegexLib.DropDownItems.Clear();
                foreach (string oneType in RegexLibrary.GetTypeNodeList())
                {
                    ToolStripMenuItem oneTypeItem = new ToolStripMenuItem(oneType, Resources.Documents);
                    List<string> SubTypeList = RegexLibrary.GetTypeNodeList(oneType);
                    // A type holds either subtypes, each with its own items, or items directly.
                    // Each item's menu text is the first column of its row.
                    if (SubTypeList.Count > 0)//存在子类型
                    {
                        foreach (string oneSubType in SubTypeList)
                        {
                            ToolStripMenuItem SubTypeItem = new ToolStripMenuItem(oneSubType, Resources.Documents);
                            foreach (DataRow row in RegexLibrary.GetItemTable(oneSubType).AsEnumerable())
                            {
                                // Every item shares one handler, which finds the pattern by the
                                // item's text alone, not by its type or subtype.
                                SubTypeItem.DropDownItems.Add(row[0].ToString(), null, tsmRegexLibItem_Click);
                            }
                            oneTypeItem.DropDownItems.Add(SubTypeItem);
                        }
                    }
                    else//不存在子类型
                    {
                        foreach (DataRow row in RegexLibrary.GetItemTable(oneType).AsEnumerable())
                        {
                            oneTypeItem.DropDownItems.Add(row[0].ToString(), null, tsmRegexLibItem_Click);
                        }
                    }

                    tsmRegexLib.DropDownItems.Add(oneTypeItem);
                }
            }
            catch (Exception ex)
            {
                // Only a missing library is created and the menu refilled. A library that cannot be
                // read is left as it is and the error shown; 初始化 resets it when the user asks.
                if (!RegexLibrary.IsLibraryFileExists)
                {
                    RegexLibrary.CreatRegexLibrary();
                    fillRegexLibMenu();
                }
                else
                {
                    MessageBox.Show("正规表达式库读取失败！\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 正规表达式库字段数据单击
        /// </summary>
        private void tsmRegexLibItem_Click(object sender, EventArgs e)
        {
            // The cast holds because this handler is attached only to the menu items built in
            // fillRegexLibMenu.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            txtRegexStr.Text = RegexLibrary.GetItemValue(item.Text);
        }

        /// <summary>
        /// 验证表达式库菜单点击
        /// </summary>
        private void tsmRegexLib_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region 关于

        /// <summary>
        /// 关于
        /// </summary>
        private void tsmAbout_Click(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog();
        }

        #endregion
    }
}
