namespace RegexTools
{
    partial class RegexOptionFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbIgnoreCase = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRegexString = new System.Windows.Forms.TextBox();
            this.lblHightlightColor = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCannel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "正规表达式默认值：";
            // 
            // cbIgnoreCase
            // 
            this.cbIgnoreCase.AutoSize = true;
            this.cbIgnoreCase.Location = new System.Drawing.Point(184, 99);
            this.cbIgnoreCase.Name = "cbIgnoreCase";
            this.cbIgnoreCase.Size = new System.Drawing.Size(96, 16);
            this.cbIgnoreCase.TabIndex = 1;
            this.cbIgnoreCase.Text = "不区分大小写";
            this.cbIgnoreCase.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 134);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "查找高亮颜色：";
            // 
            // txtRegexString
            // 
            this.txtRegexString.Location = new System.Drawing.Point(13, 34);
            this.txtRegexString.Multiline = true;
            this.txtRegexString.Name = "txtRegexString";
            this.txtRegexString.Size = new System.Drawing.Size(267, 59);
            this.txtRegexString.TabIndex = 3;
            // 
            // lblHightlightColor
            // 
            this.lblHightlightColor.AutoSize = true;
            this.lblHightlightColor.BackColor = System.Drawing.Color.Red;
            this.lblHightlightColor.Location = new System.Drawing.Point(97, 134);
            this.lblHightlightColor.MinimumSize = new System.Drawing.Size(60, 12);
            this.lblHightlightColor.Name = "lblHightlightColor";
            this.lblHightlightColor.Size = new System.Drawing.Size(60, 12);
            this.lblHightlightColor.TabIndex = 4;
            this.lblHightlightColor.Click += new System.EventHandler(this.lblHightlightColor_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(120, 169);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCannel
            // 
            this.btnCannel.Location = new System.Drawing.Point(205, 169);
            this.btnCannel.Name = "btnCannel";
            this.btnCannel.Size = new System.Drawing.Size(75, 23);
            this.btnCannel.TabIndex = 6;
            this.btnCannel.Text = "取消";
            this.btnCannel.UseVisualStyleBackColor = true;
            this.btnCannel.Click += new System.EventHandler(this.btnCannel_Click);
            // 
            // RegexOptionFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 204);
            this.Controls.Add(this.btnCannel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblHightlightColor);
            this.Controls.Add(this.txtRegexString);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbIgnoreCase);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegexOptionFrm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选项";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbIgnoreCase;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRegexString;
        private System.Windows.Forms.Label lblHightlightColor;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCannel;

    }
}
