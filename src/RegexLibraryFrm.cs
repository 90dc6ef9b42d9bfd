/*
 * Shows a dialog for browsing and editing a two-level category tree of regular expressions kept by
 * RegexLibrary. The constructor makes sure the library file exists, builds the tree, and loads the
 * root's items into the grid. The grid reads a DataTable through bindingSource1, and that table
 * ends with one blank row for typing new items. Tree handlers add, rename and delete categories,
 * naming each by its parent's text and its own text. Grid handlers pass OldValue and IsNew from
 * CellBeginEdit to CellEndEdit, which decides whether an edit adds an item or updates one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RegexTools
{
    public class RegexLibraryFrm : System.Windows.Forms.Form
    {

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmTreeConfig;
        private System.Windows.Forms.ToolStripMenuItem tsmAddNode;
        private System.Windows.Forms.ToolStripMenuItem tsmEditNode;
        private System.Windows.Forms.ToolStripMenuItem tsmDelNode;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvLibrary;
        private System.Windows.Forms.DataGridView dgvItemList;
        /// <summary>
        /// Always holds a DataTable, because CellBeginEdit, CellEndEdit and the delete handler cast
        /// DataSource straight back to DataTable.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemValue;
        private System.Windows.Forms.ContextMenuStrip cmenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;

        /// <summary>
        /// bindingSource1 and cmenuItem are created with the components container, so disposing the
        /// container releases them as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every control field is null until this runs, so the constructor must call it before
        /// filling the tree or the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmTreeConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddNode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditNode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDelNode = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvLibrary = new System.Windows.Forms.TreeView();
            this.dgvItemList = new System.Windows.Forms.DataGridView();
            this.ItemRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.cmenuItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.cmenuItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmTreeConfig});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(664, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmTreeConfig
            // 
            this.tsmTreeConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddNode,
            this.tsmEditNode,
            this.tsmDelNode});
            this.tsmTreeConfig.Name = "tsmTreeConfig";
            this.tsmTreeConfig.Size = new System.Drawing.Size(67, 20);
            this.tsmTreeConfig.Text = "分类配置";
            // 
            // tsmAddNode
            // 
            this.tsmAddNode.Name = "tsmAddNode";
            this.tsmAddNode.Size = new System.Drawing.Size(122, 22);
            this.tsmAddNode.Text = "增加节点";
            this.tsmAddNode.Click += new System.EventHandler(this.tsmAddNode_Click);
            // 
            // tsmEditNode
            // 
            this.tsmEditNode.Name = "tsmEditNode";
            this.tsmEditNode.Size = new System.Drawing.Size(122, 22);
            this.tsmEditNode.Text = "编辑节点";
            this.tsmEditNode.Click += new System.EventHandler(this.tsmEditNode_Click);
            // 
            // tsmDelNode
            // 
            this.tsmDelNode.Name = "tsmDelNode";
            this.tsmDelNode.Size = new System.Drawing.Size(122, 22);
            this.tsmDelNode.Text = "删除节点";
            this.tsmDelNode.Click += new System.EventHandler(this.tsmDelNode_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.tvLibrary);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.dgvItemList);
            this.splitContainer1.Size = new System.Drawing.Size(664, 527);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.SplitterWidth = 6;
            this.splitContainer1.TabIndex = 1;
            // 
            // tvLibrary
            // 
            this.tvLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvLibrary.LabelEdit = true;
            this.tvLibrary.Location = new System.Drawing.Point(0, 0);
            this.tvLibrary.MinimumSize = new System.Drawing.Size(200, 4);
            this.tvLibrary.Name = "tvLibrary";
            this.tvLibrary.Size = new System.Drawing.Size(200, 527);
            this.tvLibrary.TabIndex = 1;
            this.tvLibrary.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvLibrary_NodeMouseDoubleClick);
            this.tvLibrary.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvLibrary_AfterLabelEdit);
            this.tvLibrary.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvLibrary_NodeMouseClick);
            // 
            // dgvItemList
            // 
            this.dgvItemList.AllowUserToAddRows = false;
            this.dgvItemList.AllowUserToOrderColumns = true;
            this.dgvItemList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItemList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemRemark,
            this.ItemValue});
            this.dgvItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemList.Location = new System.Drawing.Point(0, 0);
            this.dgvItemList.Name = "dgvItemList";
            this.dgvItemList.RowHeadersWidth = 23;
            this.dgvItemList.RowTemplate.Height = 23;
            this.dgvItemList.Size = new System.Drawing.Size(458, 527);
            this.dgvItemList.TabIndex = 0;
            this.dgvItemList.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvItemList_CellBeginEdit);
            this.dgvItemList.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvItemList_UserAddedRow);
            this.dgvItemList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemList_CellEndEdit);
            this.dgvItemList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvItemList_DataError);
            // 
            // ItemRemark
            // 
            this.ItemRemark.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ItemRemark.DataPropertyName = "ItemRemark";
            this.ItemRemark.HeaderText = "正规表达式说明";
            this.ItemRemark.MinimumWidth = 100;
            this.ItemRemark.Name = "ItemRemark";
            // 
            // ItemValue
            // 
            this.ItemValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ItemValue.DataPropertyName = "ItemValue";
            this.ItemValue.FillWeight = 130F;
            this.ItemValue.HeaderText = "正规表达式";
            this.ItemValue.MinimumWidth = 100;
            this.ItemValue.Name = "ItemValue";
            // 
            // cmenuItem
            // 
            this.cmenuItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDelete});
            this.cmenuItem.Name = "cmenuItem";
            this.cmenuItem.Size = new System.Drawing.Size(99, 26);
            this.cmenuItem.Text = "表达式项管理";
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.Size = new System.Drawing.Size(98, 22);
            this.tsmiDelete.Text = "删除";
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // RegexLibraryFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(664, 551);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "RegexLibraryFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "正规表达式库";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RegexLibraryFrm_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.cmenuItem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


        public RegexLibraryFrm()
        {
            this.InitializeComponent();
            // 如果库文不存在就创建库文件
            if (!RegexLibrary.IsLibraryFileExists)
            {
                // Runs before fillTreeView, so GetTypeNodeList always has a library file to read.
                RegexLibrary.CreatRegexLibrary();
            }
            fillTreeView();
            fillDataList(RegexLibrary.RootNodeName);
            // The context menu is attached only to the grid, so its delete entry acts on grid rows
            // and never on tree nodes.
            dgvItemList.ContextMenuStrip = cmenuItem;
        }

        /// <summary>
        /// Builds the root, then one node per type and one per subtype: two levels below the root,
        /// the same depth limit tsmAddNode enforces.
        /// </summary>
        private void fillTreeView()
        {
            TreeNode RootNode = new TreeNode(RegexLibrary.RootNodeName);
            foreach (string typeName in RegexLibrary.GetTypeNodeList())
            {
                TreeNode tnType = new TreeNode(typeName);
                foreach (string subTypeName in RegexLibrary.GetTypeNodeList(typeName))
                {
                    TreeNode tnSub = new TreeNode(subTypeName);
                    tnType.Nodes.Add(tnSub);
                }
                tnType.Expand();
                RootNode.Nodes.Add(tnType);
            }
            RootNode.Expand();
            this.tvLibrary.Nodes.Add(RootNode);
            // The grid starts with the root's items, so the root starts as the selected category.
            this.tvLibrary.SelectedNode = RootNode;
        }

        /// <summary>
        /// Any click, a right-click too, selects the clicked category and reloads the grid for it,
        /// matched only by its text, so that new items go into the category shown.
        /// </summary>
        private void tvLibrary_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.tvLibrary.SelectedNode = e.Node;
            fillDataList(e.Node.Text);
        }

        private void tsmAddNode_Click(object sender, EventArgs e)
        {
            // Levels count from the root at 0. Example: with a level-1 type selected, the new node
            // becomes a level-2 subtype. With a level-2 subtype selected, the add is refused.
            if (this.tvLibrary.SelectedNode.Level > 1)
            {
                MessageBox.Show("分类最多支持二级！", "警告");
                return;
            }
            int idString = 1;
            bool isExists = true;
            string newNodeName = string.Empty;
            // Picks the first unused numbered name under the selected node. Example: if names 1
            // and 2 exist, the loop tries 1, then 2, then 3, and stops at 3.
            while (isExists)
            {
                newNodeName = "新建分类" + idString.ToString();
                isExists = RegexLibrary.IsTypeNodeExists(this.tvLibrary.SelectedNode.Text, newNodeName);
                idString++;
            }
            // The category is saved to the library before the tree node is created, so the tree
            // only shows what was stored.
            RegexLibrary.AddTypeNode(this.tvLibrary.SelectedNode.Text, newNodeName);

            TreeNode tn = new TreeNode(newNodeName);
            this.tvLibrary.SelectedNode.Nodes.Add(tn);
            // 这一行必须加，如果未选取节点则加不进入
            this.tvLibrary.SelectedNode = tn;
            // Opens the label for editing at once, so tvLibrary_AfterLabelEdit saves the user's
            // rename of the generated name.
            tvLibrary.SelectedNode.BeginEdit(); 
        }
        private void tvLibrary_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Level 0 is skipped, so the root keeps RegexLibrary.RootNodeName, the name the
            // constructor loads the root's items by.
            if (!e.Node.IsEditing && e.Node.Level > 0)
            {
                e.Node.BeginEdit();
            }
        }

        private void tvLibrary_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit is cancelled or the text is unchanged, and then nothing
            // is saved.
            if (e.Label != null)
            {
                if (e.Label.Length > 0)
                {
                    if (e.Label.IndexOfAny(new char[] { '@', '.', ',', '!' }) == -1)
                    {
                        // e.Node.Text still holds the old name here, so the duplicate check and
                        // the update can compare the old and new names.
                        if (RegexLibrary.IsTypeNodeExists(e.Node.Parent.Text, e.Label))
                        {
                            MessageBox.Show("此分类名称已经存在！");
                            e.CancelEdit = true;
                            e.Node.BeginEdit();
                            return;
                        }
                        // Uses the selected node's parent, which matches the edited node because
                        // clicking a node or adding one also selects it.
                        bool IsUpdate = RegexLibrary.UpdateTypeNode(this.tvLibrary.SelectedNode.Parent.Text, e.Label, e.Node.Text);
                        if (IsUpdate)
                        {
                            // Each rejected label instead cancels the edit and calls BeginEdit
                            // again, so the user stays in the editor until a valid name is saved
                            // or Escape is pressed.
                            e.Node.EndEdit(false);
                        }
                        else
                        {
                            MessageBox.Show("保存失败！");
                            e.CancelEdit = true;
                            e.Node.BeginEdit();
                        }
                    }
                    else
                    {
                        e.CancelEdit = true;
                        MessageBox.Show("非法的标签名称。\n请不要包含以下字符： '@','.', ',', '!'", "节点编辑结束！");
                        e.Node.BeginEdit();
                    }
                }
                else
                {
                    e.CancelEdit = true;
                    MessageBox.Show("非法的标签项。\n标签名称不能为空！", "节点编辑结束");
                    e.Node.BeginEdit();
                }
            }
        }

        private void tsmEditNode_Click(object sender, EventArgs e)
        {
            // Uses the same guards as a double-click, plus a null check for when nothing is
            // selected.
            if (this.tvLibrary.SelectedNode != null && this.tvLibrary.SelectedNode.Level > 0 && !this.tvLibrary.SelectedNode.IsEditing)
            {
                this.tvLibrary.SelectedNode.BeginEdit();
            }
        }

        private void tsmDelNode_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("确定删除当前分类：“" + this.tvLibrary.SelectedNode.Text + "”？\n删除分类的同时会删除当前分类下的所有数据！", "确定删除", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Compares the enum's name, which equals the check dr == DialogResult.Yes.
            if (dr.ToString() == "Yes") 
            {
                // Level 0 is never deleted. The tree node is removed only if the library reports
                // success, so the tree stays in step with the stored data.
                if (this.tvLibrary.SelectedNode.Level >0 && RegexLibrary.DeleteTypeNode(this.tvLibrary.SelectedNode.Parent.Text, this.tvLibrary.SelectedNode.Text))
                {
                    this.tvLibrary.SelectedNode.Remove();
                }
            }
        }
        #region 数据列表事件
        /// <summary>
        /// The cell text captured when an edit starts. It lets CellEndEdit skip unchanged values,
        /// and it is the old name passed to UpdateItemName.
        /// </summary>
        private string OldValue { get; set; }
        /// <summary>
        /// Set only through dgvItemList_UserAddedRow. CellEndEdit always clears it in its finally
        /// block, and DataError clears it too, so it lasts for one edit at most.
        /// </summary>
        private bool IsNew { get; set; }

        /// <summary>
        /// Replaces the whole DataSource each time, so any edit still open in the grid is dropped.
        /// </summary>
        private void fillDataList(string typeName) 
        {
            DataTable itemTable = RegexLibrary.GetItemTable(typeName);
            // New items are typed into a blank row at the end of the table. The grid's own new row is
            // off: Mono calls AddNew as soon as that row is entered, which leaves extra blank rows.
            itemTable.Rows.Add();
            this.bindingSource1.DataSource = itemTable;
            this.dgvItemList.DataSource = this.bindingSource1;
        }

        private void dgvItemList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try 
            {
                bool IsSave = false;
                // Column 0 is the description (ItemRemark) and column 1 the expression
                // (ItemValue). Any exception in this block, such as a null cell value, ends in the
                // catch and cancels the edit.
                if (!this.dgvItemList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.Equals(OldValue))
                {
                    if (e.ColumnIndex == 0 && IsNew)
                    {
                        IsSave = RegexLibrary.AddItem(this.tvLibrary.SelectedNode.Text, this.dgvItemList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                    }
                    else if (e.ColumnIndex == 1 && IsNew)
                    {
                        string ItemName ;
                        // When only the expression is typed into a new row, the library supplies
                        // the item's name through the out value, and that name is written into the
                        // description cell.
                        IsSave = RegexLibrary.AddItem(this.tvLibrary.SelectedNode.Text, this.dgvItemList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(),out ItemName);
                        this.dgvItemList.Rows[e.RowIndex].Cells[0].Value = ItemName;
                    }
                    else if (e.ColumnIndex == 0 && !IsNew)
                    {
                        // Items are named by their description text, so a rename passes the old
                        // description to the library.
                        IsSave = RegexLibrary.UpdateItemName(this.OldValue, this.dgvItemList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                    }
                    else if (e.ColumnIndex == 1 && !IsNew)
                    {
                        // The expression is saved under the row's current description.
                        IsSave = RegexLibrary.UpdateItemValue(this.dgvItemList.Rows[e.RowIndex].Cells[0].Value.ToString(),
                                                  this.dgvItemList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                    }
                }
                // The filled blank row is now an item, so another blank row takes its place.
                if (IsSave && IsNew)
                {
                    ((DataTable)this.bindingSource1.DataSource).Rows.Add();
                }
                if (!IsSave)
                {
                    // An unchanged or rejected value is rolled back, so the grid shows what is
                    // stored.
                    this.dgvItemList.CancelEdit();
                }
            }
            catch {
                this.dgvItemList.CancelEdit();
            }
            finally
            {
                this.IsNew = false;
            }
        }

        private void dgvItemList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Convert.ToString turns null and DBNull into an empty string, so editing the blank
            // row records "" rather than throwing.
            OldValue = Convert.ToString(this.dgvItemList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            // Editing the blank row, the last one in the table, starts a new item as a user-added row
            // does.
            DataTable itemTable = (DataTable)this.bindingSource1.DataSource;
            // Compares the underlying DataRow with the table's last row, so the check still works
            // after the user reorders columns.
            if (((DataRowView)this.dgvItemList.Rows[e.RowIndex].DataBoundItem).Row == itemTable.Rows[itemTable.Rows.Count - 1])
            {
                dgvItemList_UserAddedRow(sender, new DataGridViewRowEventArgs(this.dgvItemList.Rows[e.RowIndex]));
                // Blocks editing the blank row when dgvItemList_UserAddedRow refused it because
                // the category has subcategories.
                e.Cancel = !IsNew;
            }
        }

        private void dgvItemList_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            IsNew = true;
            // Only categories without child nodes can hold items. Example: a type that has
            // subtypes rejects new items, but any of its subtypes accepts them.
            if (this.tvLibrary.SelectedNode.Nodes.Count > 0)
            {
                IsNew = false;
                MessageBox.Show("当前分类下还有子分类，请选择具体子分类后再添加！");
                this.dgvItemList.CancelEdit();
            }
        }

        private void dgvItemList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A failed value conversion must not leave a pending add for the next CellEndEdit.
            IsNew = false;
        }

        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            // Under Mono a right-click starts editing the current cell; that edit ends here, before
            // the grid is refilled, so its text is not written into another row.
            this.dgvItemList.EndEdit();
            // When only cells are selected, each cell's whole row is selected. Example: two cells
            // in one row delete that one row.
            if (this.dgvItemList.SelectedRows.Count == 0 && this.dgvItemList.SelectedCells.Count > 0)
            {
                foreach (DataGridViewCell cell in this.dgvItemList.SelectedCells)
                {
                    this.dgvItemList.Rows[cell.RowIndex].Selected = true;
                }
            }

            if (this.dgvItemList.SelectedRows.Count > 0)
            {
                var itemNameString = string.Empty;
                List<string> itemNameList = new List<string>();
                foreach (DataGridViewRow dgvr in this.dgvItemList.SelectedRows)
                {
                    // Rows are deleted by their description text in column 0, the same name
                    // UpdateItemName and AddItem use.
                    itemNameList.Add(dgvr.Cells[0].Value.ToString());
                }
                itemNameList.ForEach(name => itemNameString = itemNameString + "  - " + name + "\n");

                DialogResult dr = MessageBox.Show("确定删除当前选择的记录？\n被选择的记录说明列表：\n" + itemNameString, "确定删除", MessageBoxButtons.YesNo);
                if (dr.ToString() == "Yes")
                {
                    var result = true;
                    // The first failed delete stops the rest, as the error message says.
                    itemNameList.ForEach(name => result = result && RegexLibrary.DeleteItme(name));
                    // The grid is reloaded even after a failure, so it shows the items that were
                    // deleted before the stop.
                    fillDataList(this.tvLibrary.SelectedNode.Text);
                    if (!result)
                    {
                        MessageBox.Show("数据删除时遇到错误，删除中止！", "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show("没有被选中的数据，请选择要被删除的数据后重试！");
            }
        }
        #endregion

        private void RegexLibraryFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The form must be shown with a mainFrm as its Owner. A null Owner makes the next line
            // throw, and an owner of another type makes this cast throw.
            mainFrm formHandle = (mainFrm)Owner;
            // Rebuilds the owner's regex library menu so it shows the categories and items changed
            // here.
            formHandle.fillRegexLibMenu();
        }
    }
}
