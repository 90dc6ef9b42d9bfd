/*
 * Tests the XML regex library and the menu and manager window that show it. Each test starts from
 * a freshly created library in its own temp folder. That library has one category, 常用正规表达式,
 * holding the item 新建正规表达式1 with the value [0-9]. Some tests call RegexLibrary directly; others
 * drive mainFrm and RegexLibraryFrm and then check the library and the menus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RegexTools.Tests
{
    public class LibraryTests : FormTest
    {
        private const string Common = "常用正规表达式";

        public LibraryTests()
        {
            // This runs after the base constructor has switched folders, so the library file is
            // created in the test's temp folder.
            RegexLibrary.CreatRegexLibrary();
        }

        private static string[] Names(string typeName)
        {
            // Column 0 holds the item name. A category's table also lists the items of its
            // subcategories, so Names("Web") shows an item stored under URL.
            return RegexLibrary.GetItemTable(typeName).Rows.Cast<DataRow>().Select(row => row[0].ToString()).ToArray();
        }

        private static string[] Texts(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
        }

        [Fact]
        public void CategoriesAreAddedRenamedAndDeletedWithTheirItems()
        {
            Assert.True(RegexLibrary.AddTypeNode(RegexLibrary.RootNodeName, "Web"));
            Assert.True(RegexLibrary.AddTypeNode("Web", "URL"));
            Assert.True(RegexLibrary.AddItem("URL", "Link"));
            // IsTypeNodeExists looks only at direct children: URL sits under Web, so it is not
            // found under the root.
            Assert.True(RegexLibrary.IsTypeNodeExists("Web", "URL"));
            Assert.False(RegexLibrary.IsTypeNodeExists(RegexLibrary.RootNodeName, "URL"));

            // The arguments are parent, new name, old name; the second call fails because URL has
            // already been renamed.
            Assert.True(RegexLibrary.UpdateTypeNode("Web", "Links", "URL"));
            Assert.False(RegexLibrary.UpdateTypeNode("Web", "Other", "URL"));
            // With no argument, GetTypeNodeList lists the root's own categories.
            Assert.Equal(new[] { Common, "Web" }, RegexLibrary.GetTypeNodeList());
            Assert.Equal(new[] { "Links" }, RegexLibrary.GetTypeNodeList("Web"));
            Assert.Equal(new[] { "Link" }, Names("Web"));
            Assert.Equal(new[] { "新建正规表达式1", "Link" }, Names(RegexLibrary.RootNodeName));

            // Deleting Web also removes its subcategory and the item inside it, leaving only the
            // starting item under the root.
            Assert.True(RegexLibrary.DeleteTypeNode(RegexLibrary.RootNodeName, "Web"));
            Assert.Equal(new[] { Common }, RegexLibrary.GetTypeNodeList());
            Assert.Equal(new[] { "新建正规表达式1" }, Names(RegexLibrary.RootNodeName));
        }

        [Fact]
        public void ItemsAreAddedByNameOrPatternRenamedRevaluedAndDeleted()
        {
            string generated;
            Assert.True(RegexLibrary.AddItem(Common, "Hex"));
            // This overload stores the text as the value and generates the item's name, which ends
            // in 新建表达式说明; the plain overload leaves the value empty.
            Assert.True(RegexLibrary.AddItem(Common, @"\w+", out generated));
            Assert.EndsWith("新建表达式说明", generated);
            Assert.Equal(string.Empty, RegexLibrary.GetItemValue("Hex"));
            Assert.Equal(@"\w+", RegexLibrary.GetItemValue(generated));
            Assert.False(RegexLibrary.AddItem("Missing", "Other"));

            Assert.True(RegexLibrary.UpdateItemName("Hex", "HexNum"));
            // An empty new name is rejected.
            Assert.False(RegexLibrary.UpdateItemName("HexNum", string.Empty));
            Assert.True(RegexLibrary.UpdateItemValue("HexNum", "[0-9a-f]+"));
            Assert.Equal("[0-9a-f]+", RegexLibrary.GetItemValue("HexNum"));

            Assert.True(RegexLibrary.DeleteItme(generated));
            // The item is already gone, so a second delete returns false.
            Assert.False(RegexLibrary.DeleteItme(generated));
            // Hex was renamed in place, so it keeps its position after the starting item.
            Assert.Equal(new[] { "新建正规表达式1", "HexNum" }, Names(Common));
        }

        [Fact]
        public void NamesWithQuotesAreFoundLikeAnyOther()
        {
            // This name holds both quote characters, while Joe's holds only an apostrophe, so both
            // kinds of name are used as categories and as items.
            const string Both = "say \"it's\"";
            // A failed query shows an error message; none may appear.
            Assert.Equal(0, CloseMessageBoxes(() =>
            {
                Assert.True(RegexLibrary.AddTypeNode(RegexLibrary.RootNodeName, "Joe's"));
                Assert.True(RegexLibrary.AddTypeNode("Joe's", Both));
                Assert.True(RegexLibrary.IsTypeNodeExists("Joe's", Both));
                Assert.True(RegexLibrary.AddItem(Both, "it's"));
                // Both is now a category under Joe's and also an item in Common; the item calls
                // below act on the item.
                Assert.True(RegexLibrary.AddItem(Common, Both));

                Assert.True(RegexLibrary.UpdateItemValue(Both, "[0-9]+"));
                Assert.Equal("[0-9]+", RegexLibrary.GetItemValue(Both));
                Assert.True(RegexLibrary.UpdateItemName("it's", "it is"));
                Assert.Equal(new[] { "it is" }, Names("Joe's"));
                Assert.True(RegexLibrary.DeleteItme(Both));
                Assert.True(RegexLibrary.UpdateTypeNode("Joe's", "quoted", Both));
                Assert.Equal(new[] { "quoted" }, RegexLibrary.GetTypeNodeList("Joe's"));
                Assert.True(RegexLibrary.DeleteTypeNode(RegexLibrary.RootNodeName, "Joe's"));
                // Deleting Joe's removes its renamed subcategory and that subcategory's item.
                Assert.Equal(new[] { "新建正规表达式1" }, Names(RegexLibrary.RootNodeName));
            }));
        }

        [Fact]
        public void ADamagedLibraryIsReportedAndKeptUntilInitialised()
        {
            // The Type and RegexLibrary elements are never closed, so the XML cannot be parsed.
            const string Damaged = "<RegexLibrary><Type name=\"常用正规表达式\"><Item name=\"A\" value=\"x\" />";
            File.WriteAllText(RegexLibrary.LibraryFile, Damaged);
            mainFrm frm = null;
            // Building the main form reports the damage in exactly one message box.
            Assert.Equal(1, CloseMessageBoxes(() => frm = new mainFrm()));
            frm.Show();
            // Opening the library manager reports the damage again instead of replacing the file.
            Assert.Equal(1, CloseMessageBoxes(() => Click(frm, "tsmConfigRegexLibManage")));
            Assert.Equal(Damaged, File.ReadAllText(RegexLibrary.LibraryFile));
            // Because nothing could be loaded, the library menu stays empty.
            Assert.Empty(MenuItem(Find<MenuStrip>(frm, "menuStrip1").Items, "tsmRegexLib").DropDownItems);
            frm.Close();
        }

        [Fact]
        public void LibraryMenuShowsSubcategoryItemsAndAnItemClickFillsTheRegexBox()
        {
            RegexLibrary.AddTypeNode(RegexLibrary.RootNodeName, "Web");
            RegexLibrary.AddTypeNode("Web", "URL");
            // Hidden is added directly to Web, which also has a subcategory.
            RegexLibrary.AddItem("Web", "Hidden");
            string generated;
            RegexLibrary.AddItem("URL", "https?://", out generated);
            mainFrm frm = new mainFrm();
            frm.Show();
            // Index 1 is used because index 0 is the starting category.
            ToolStripMenuItem web = (ToolStripMenuItem)MenuItem(Find<MenuStrip>(frm, "menuStrip1").Items, "tsmRegexLib").DropDownItems[1];
            Assert.Equal("Web", web.Text);
            ToolStripMenuItem url = (ToolStripMenuItem)web.DropDownItems[0];
            // Web's submenu lists only its subcategory, so Hidden, which sits directly on Web,
            // gets no menu entry.
            Assert.Equal(new[] { "URL" }, Texts(web.DropDownItems));
            Assert.Equal(new[] { generated }, Texts(url.DropDownItems));

            // Clicking an item's entry copies its value into the pattern box.
            url.DropDownItems[0].PerformClick();
            Assert.Equal("https?://", Find<TextBox>(frm, "txtRegexStr").Text);
            frm.Close();
        }

        [Fact]
        public void InitialisingReplacesAChangedLibraryAndRefillsTheMenu()
        {
            RegexLibrary.AddTypeNode(RegexLibrary.RootNodeName, "Web");
            RegexLibrary.DeleteItme("新建正规表达式1");
            mainFrm frm = new mainFrm();
            // The changed library is re-created after the form has built its menu, so
            // fillRegexLibMenu must rebuild the menu from the new file. After that, only the
            // starting category and item remain, and the deleted item's value is back to [0-9].
            RegexLibrary.CreatRegexLibrary();
            frm.fillRegexLibMenu();
            ToolStripMenuItem library = MenuItem(Find<MenuStrip>(frm, "menuStrip1").Items, "tsmRegexLib");
            Assert.Equal(new[] { Common }, Texts(library.DropDownItems));
            Assert.Equal(new[] { "新建正规表达式1" }, Texts(((ToolStripMenuItem)library.DropDownItems[0]).DropDownItems));
            Assert.Equal("[0-9]", RegexLibrary.GetItemValue("新建正规表达式1"));
        }

        [Fact]
        public void ManagerGridSavesEveryEditAndClosingRefillsTheOwnersMenu()
        {
            mainFrm owner = new mainFrm();
            owner.Show();
            // The owner is set so that closing the manager can refill the owner's menu.
            RegexLibraryFrm manager = new RegexLibraryFrm { Owner = owner };
            manager.Show();
            TreeView tree = Find<TreeView>(manager, "tvLibrary");
            // Nodes[0] is the root, and its first child is the starting category.
            TreeNode common = tree.Nodes[0].Nodes[0];
            tree.SelectedNode = common;
            // Setting SelectedNode does not raise NodeMouseClick, so the click is raised here to
            // load the category's items into the grid.
            NodeClick(tree, common, MouseButtons.Left);
            DataGridView grid = Find<DataGridView>(manager, "dgvItemList");

            // Row 1 is the grid's new-row line, so typing a name there adds an item named Hex.
            Edit(grid, 1, 0, "Hex");
            // A pattern typed into the next new row adds an item with a generated name, which is
            // then read back from column 0.
            Edit(grid, 2, 1, @"\w+");
            string generated = grid.Rows[2].Cells[0].Value.ToString();
            Edit(grid, 1, 0, "HexNum");
            Edit(grid, 1, 1, "[0-9a-f]+");

            Assert.Equal(new[] { "新建正规表达式1", "HexNum", generated }, Names(Common));
            Assert.Equal("[0-9a-f]+", RegexLibrary.GetItemValue("HexNum"));
            Assert.Equal(@"\w+", RegexLibrary.GetItemValue(generated));
            // The last row is the grid's empty new-row line, which prints as "|".
            Assert.Equal(new[] { "新建正规表达式1|[0-9]", "HexNum|[0-9a-f]+", generated + @"|\w+", "|" },
                grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value + "|" + row.Cells[1].Value).ToArray());

            manager.Close();
            ToolStripMenuItem library = MenuItem(Find<MenuStrip>(owner, "menuStrip1").Items, "tsmRegexLib");
            // After the manager closed, the owner's menu lists all three items of the category.
            Assert.Equal(new[] { "新建正规表达式1", "HexNum", generated }, Texts(((ToolStripMenuItem)library.DropDownItems[0]).DropDownItems));
            owner.Close();
        }

        [Fact]
        public void ManagerAddsItemsOnlyToTheCategoryLastClickedWithEitherButton()
        {
            RegexLibrary.AddTypeNode(RegexLibrary.RootNodeName, "Web");
            mainFrm owner = new mainFrm();
            owner.Show();
            RegexLibraryFrm manager = new RegexLibraryFrm { Owner = owner };
            manager.Show();
            DataGridView grid = Find<DataGridView>(manager, "dgvItemList");
            // The grid starts with the root's items; the root holds categories, so it takes no item.
            grid.CurrentCell = grid.Rows[1].Cells[0];
            // Starting an edit there shows one message box, and the edit does not begin.
            Assert.Equal(1, CloseMessageBoxes(() => grid.BeginEdit(true)));
            Assert.False(grid.IsCurrentCellInEditMode);

            TreeView tree = Find<TreeView>(manager, "tvLibrary");
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            // Common stays selected while Web is right-clicked, yet the new item below goes to
            // Web, the node clicked last.
            NodeClick(tree, tree.Nodes[0].Nodes[1], MouseButtons.Right);
            // Row 0 is Web's new-row line, because Web has no items yet.
            Edit(grid, 0, 0, "Link");
            Assert.Equal(new[] { "Link" }, Names("Web"));
            // The root's table lists items from every category, so Link follows the starting item.
            Assert.Equal(new[] { "新建正规表达式1", "Link" }, Names(RegexLibrary.RootNodeName));
            manager.Close();
            owner.Close();
        }

        private static void NodeClick(TreeView tree, TreeNode node, MouseButtons button)
        {
            // OnNodeMouseClick is protected, so it is invoked by reflection. This raises
            // NodeMouseClick as a single click at 0,0 would.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0) });
        }

        private static void Edit(DataGridView grid, int row, int column, string text)
        {
            // This selects the cell, types into its editing control and commits with EndEdit, so
            // the value goes through the grid's normal end-of-edit handling.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }
    }
}
