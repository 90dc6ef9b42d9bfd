using RegexTools.Properties;

namespace RegexTools
{
    partial class mainFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainFrm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.txtString = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRegexStr = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtResult = new System.Windows.Forms.RichTextBox();
            this.tsmRegex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRegexFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRegexSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRegexCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRegexLib = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConfigRegexLib = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConfigRegexLibManage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConfigRegexLibFirest = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmToolOption = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRegex,
            this.tsmRegexLib,
            this.tsmConfig,
            this.tsmAbout});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(562, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // txtString
            // 
            this.txtString.Location = new System.Drawing.Point(15, 53);
            this.txtString.Multiline = true;
            this.txtString.Name = "txtString";
            this.txtString.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtString.Size = new System.Drawing.Size(535, 108);
            this.txtString.TabIndex = 1;
            this.txtString.TextChanged += new System.EventHandler(this.txtString_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "原始字串";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 172);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "正规表达式";
            // 
            // txtRegexStr
            // 
            this.txtRegexStr.Location = new System.Drawing.Point(15, 192);
            this.txtRegexStr.Multiline = true;
            this.txtRegexStr.Name = "txtRegexStr";
            this.txtRegexStr.Size = new System.Drawing.Size(535, 67);
            this.txtRegexStr.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 271);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "结果";
            // 
            // txtResult
            // 
            this.txtResult.BackColor = System.Drawing.SystemColors.Window;
            this.txtResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtResult.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtResult.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtResult.Location = new System.Drawing.Point(15, 286);
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.Size = new System.Drawing.Size(535, 214);
            this.txtResult.TabIndex = 7;
            this.txtResult.Text = "";
            // 
            // tsmRegex
            // 
            this.tsmRegex.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRegexFind,
            this.tsmRegexSplit,
            this.tsmRegexCheck});
            this.tsmRegex.Image = Resources.Applications;
            this.tsmRegex.Name = "tsmRegex";
            this.tsmRegex.Size = new System.Drawing.Size(74, 20);
            this.tsmRegex.Text = "操作(&A)";
            // 
            // tsmRegexFind
            // 
            this.tsmRegexFind.Image = Resources.Search;
            this.tsmRegexFind.Name = "tsmRegexFind";
            this.tsmRegexFind.Size = new System.Drawing.Size(112, 22);
            this.tsmRegexFind.Text = "查找(&F)";
            this.tsmRegexFind.Click += new System.EventHandler(this.tsmRegexFind_Click);
            // 
            // tsmRegexSplit
            // 
            this.tsmRegexSplit.Image = Resources.ODBCAdmin;
            this.tsmRegexSplit.Name = "tsmRegexSplit";
            this.tsmRegexSplit.Size = new System.Drawing.Size(112, 22);
            this.tsmRegexSplit.Text = "分割(&S)";
            this.tsmRegexSplit.Click += new System.EventHandler(this.tsmRegexSplit_Click);
            // 
            // tsmRegexCheck
            // 
            this.tsmRegexCheck.Image = Resources.Select;
            this.tsmRegexCheck.Name = "tsmRegexCheck";
            this.tsmRegexCheck.Size = new System.Drawing.Size(112, 22);
            this.tsmRegexCheck.Text = "验证(&V)";
            this.tsmRegexCheck.Click += new System.EventHandler(this.tsmRegexCheck_Click);
            // 
            // tsmRegexLib
            // 
            this.tsmRegexLib.Image = Resources.Bookmark;
            this.tsmRegexLib.Name = "tsmRegexLib";
            this.tsmRegexLib.Size = new System.Drawing.Size(120, 20);
            this.tsmRegexLib.Text = "验证表达式库(&L)";
            this.tsmRegexLib.Click += new System.EventHandler(this.tsmRegexLib_Click);
            // 
            // tsmConfig
            // 
            this.tsmConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmConfigRegexLib,
            this.tsmToolOption});
            this.tsmConfig.Image = Resources.Settings;
            this.tsmConfig.Name = "tsmConfig";
            this.tsmConfig.ShortcutKeyDisplayString = "";
            this.tsmConfig.Size = new System.Drawing.Size(73, 20);
            this.tsmConfig.Text = "工具(&T)";
            // 
            // tsmConfigRegexLib
            // 
            this.tsmConfigRegexLib.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmConfigRegexLibManage,
            this.tsmConfigRegexLibFirest});
            this.tsmConfigRegexLib.Name = "tsmConfigRegexLib";
            this.tsmConfigRegexLib.Size = new System.Drawing.Size(159, 22);
            this.tsmConfigRegexLib.Text = "验证表达式库(&L)";
            // 
            // tsmConfigRegexLibManage
            // 
            this.tsmConfigRegexLibManage.Name = "tsmConfigRegexLibManage";
            this.tsmConfigRegexLibManage.Size = new System.Drawing.Size(126, 22);
            this.tsmConfigRegexLibManage.Text = "管理(&M)...";
            this.tsmConfigRegexLibManage.Click += new System.EventHandler(this.tsmConfigRegexLibManage_Click);
            // 
            // tsmConfigRegexLibFirest
            // 
            this.tsmConfigRegexLibFirest.Name = "tsmConfigRegexLibFirest";
            this.tsmConfigRegexLibFirest.Size = new System.Drawing.Size(126, 22);
            this.tsmConfigRegexLibFirest.Text = "初始化(&F)";
            this.tsmConfigRegexLibFirest.Click += new System.EventHandler(this.tsmConfigRegexLibFirest_Click);
            // 
            // tsmToolOption
            // 
            this.tsmToolOption.Name = "tsmToolOption";
            this.tsmToolOption.Size = new System.Drawing.Size(159, 22);
            this.tsmToolOption.Text = "选项(&O)...";
            this.tsmToolOption.Click += new System.EventHandler(this.tsmToolOption_Click);
            // 
            // tsmAbout
            // 
            this.tsmAbout.Image = Resources.Universal_Access;
            this.tsmAbout.Name = "tsmAbout";
            this.tsmAbout.Size = new System.Drawing.Size(59, 20);
            this.tsmAbout.Text = "关于";
            this.tsmAbout.Click += new System.EventHandler(this.tsmAbout_Click);
            // 
            // mainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 512);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtRegexStr);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtString);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(570, 546);
            this.MinimumSize = new System.Drawing.Size(570, 546);
            this.Name = "mainFrm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Regex Tool";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmConfig;
        private System.Windows.Forms.ToolStripMenuItem tsmConfigRegexLib;
        private System.Windows.Forms.ToolStripMenuItem tsmConfigRegexLibFirest;
        private System.Windows.Forms.ToolStripMenuItem tsmConfigRegexLibManage;
        private System.Windows.Forms.ToolStripMenuItem tsmRegexLib;
        private System.Windows.Forms.ToolStripMenuItem tsmRegex;
        private System.Windows.Forms.TextBox txtString;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRegexStr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem tsmRegexFind;
        private System.Windows.Forms.ToolStripMenuItem tsmRegexSplit;
        private System.Windows.Forms.RichTextBox txtResult;
        private System.Windows.Forms.ToolStripMenuItem tsmRegexCheck;
        private System.Windows.Forms.ToolStripMenuItem tsmToolOption;
        private System.Windows.Forms.ToolStripMenuItem tsmAbout;
    }
}
