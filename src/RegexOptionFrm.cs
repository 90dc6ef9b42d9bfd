using System;
using System.Drawing;
using System.Windows.Forms;

namespace RegexTools
{
    /// <summary>
    /// 选项窗口
    /// </summary>
    public partial class RegexOptionFrm : Form
    {       
        public RegexOptionFrm()
        {
            InitializeComponent();
            //初始化
            txtRegexString.Text = AppSittings.DefaultRegexString;
            lblHightlightColor.BackColor = ColorTranslator.FromHtml(AppSittings.HightlightColor);
            cbIgnoreCase.Checked = AppSittings.IgnoreCase;
        }
        /// <summary>
        /// 选择高亮颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblHightlightColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK)
            {
                lblHightlightColor.BackColor = cd.Color;
            }
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCannel_Click(object sender, EventArgs e)
        {
            // Settings are written only in btnSave_Click, so closing here discards any colour
            // picked.
            this.Close();
        }
        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            AppSittings.DefaultRegexString = txtRegexString.Text;
            // The colour is stored as HTML text and read back through ColorTranslator.FromHtml in
            // the constructor and in find, so these conversions must stay paired.
            AppSittings.HightlightColor = ColorTranslator.ToHtml(lblHightlightColor.BackColor);
            AppSittings.IgnoreCase = cbIgnoreCase.Checked;
            this.Close();
        }
    }
}
