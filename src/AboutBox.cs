/*
 * Shows the product name and version, both read from the running assembly's attributes, in a fixed
 * dialog that closes when OK is pressed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace RegexTools
{
    /// <summary>
    /// 关于窗口
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            //程序名称和版本取自程序集属性
            Assembly assembly = Assembly.GetExecutingAssembly();
            lblProductName.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            lblVersion.Text = "版本 " + assembly.GetName().Version.ToString();
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
