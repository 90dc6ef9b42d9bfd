/*
 * Keeps three user options, the default pattern, the ignore-case flag and the highlight colour, in
 * a static NameValueCollection copied from the application's appSettings at type initialization,
 * and writes each change through to the executable's config file. Getters read only that copy and
 * fall back to defaults when a key is missing or empty. Setters update the copy, then load the
 * config XML, set the value attribute of the matching add element and save the file. If no config
 * file exists, the first write creates one with an empty entry for each key, so the lookup has an
 * element to change.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml;

namespace RegexTools
{
    public class AppSittings
    {
        /// <summary>
        /// 可写的配置项副本（运行时的 AppSettings 只读，且每次运行只读取一次）
        /// </summary>
        private static NameValueCollection appSettings = new NameValueCollection(ConfigurationSettings.AppSettings);
        /// <summary>
        /// 默认正规表达式
        /// </summary>
        public static string DefaultRegexString
        {
            set
            {
                // Updating the copy first makes the new pattern visible to the getter for the rest
                // of this run, since the runtime configuration will not re-read the file.
                appSettings.Set("DefaultRegexString", value);
                setAppSettingValue("DefaultRegexString", value);
            }
            get
            {
                // A key absent from the configuration reads as null and is returned as empty; a
                // file made by createConfigXML holds an empty value, which is returned as it is.
                if (appSettings["DefaultRegexString"] == null)
                {
                    return string.Empty;
                }
                return appSettings["DefaultRegexString"];
            }

        }
        /// <summary>
        /// 不区分大小写
        /// </summary>
        public static bool IgnoreCase
        {
            set
            {
                // bool.ToString writes "True" or "False", the forms bool.Parse accepts on the way
                // back.
                appSettings.Set("IgnoreCase", value.ToString());
                setAppSettingValue("IgnoreCase", value.ToString());
            }
            get
            {
                // Missing or empty, as in a newly created file, means false; any other text that
                // is not a boolean makes bool.Parse throw FormatException.
                if (string.IsNullOrEmpty(appSettings["IgnoreCase"]))
                {
                    return false;
                }
                return bool.Parse(appSettings["IgnoreCase"]);
            }

        }
        /// <summary>
        /// 搜索结果高亮色
        /// </summary>
        public static string HightlightColor
        {
            set
            {
                appSettings.Set("HightlightColor", value);
                setAppSettingValue("HightlightColor", value);
            }
            get
            {
                if (string.IsNullOrEmpty(appSettings["HightlightColor"]))
                {
                    // "Red" is a known colour name that ColorTranslator.FromHtml resolves, and it
                    // matches the label's designer colour.
                    return "Red";
                }
                return appSettings["HightlightColor"];
            }

        }
        /// <summary>
        /// 写入配置文件中的配置项值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private static void setAppSettingValue(string name, string value)
        {
            // The file is the executable's own config in its folder, the one the configuration system
            // reads, whatever the working directory. It is created on the first write if absent.
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegexTools.exe.config")))
            {
                createConfigXML();
            }
            XmlDocument doc = new XmlDocument();         
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegexTools.exe.config"));
            // Only an existing add element is edited: if no element has this key, the file is
            // saved without the value, though the in-memory copy still holds it.
            XmlNode node = doc.SelectSingleNode("/configuration/appSettings/add[@key='" + name + "']");
            if (node != null)
            {
                XmlElement el = (XmlElement)node;
                el.SetAttribute("value", value);
            }
            doc.Save(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegexTools.exe.config"));
        }
        /// <summary>
        /// 创建配置文件
        /// </summary>
        private static void createConfigXML()
        {
            // Passing a path makes the writer create the file, or overwrite one already there, in
            // UTF-8.
            XmlTextWriter writer = new XmlTextWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegexTools.exe.config"), System.Text.Encoding.UTF8);

            //使用Formatting属性指定自动产生的XML格式，Indented为将每一个子元素缩排
            writer.Formatting = System.Xml.Formatting.Indented;
            //用Indentation与IndentChar属性来指定这个被子元素缩排的空间字符数目，以及用来缩排的字符
            writer.Indentation = 4;

            // 建立文件开始、结束标记，就是告诉class这是一个XML档，这个动作也是自动产生的，
            //每一个XML档一定都要有这个标记。
            writer.WriteStartDocument();

            writer.WriteStartElement("configuration");

            //<appSettings>
            writer.WriteStartElement("appSettings");

            //<add key="DefaultRegexString" value="" />
            writer.WriteStartElement("add");
            writer.WriteStartAttribute("key");
            writer.WriteString("DefaultRegexString");
            writer.WriteEndAttribute();
            // A start and end attribute with nothing between them writes value="", so each key
            // exists for setAppSettingValue to edit.
            writer.WriteStartAttribute("value");
            writer.WriteEndAttribute();
            writer.WriteEndElement(); //</add>

            //<add key="IgnoreCase" value="" />
            writer.WriteStartElement("add");
            writer.WriteStartAttribute("key");
            writer.WriteString("IgnoreCase");
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("value");
            writer.WriteEndAttribute();
            writer.WriteEndElement(); //</add>

            //<add key="HightlightColor" value="" />
            writer.WriteStartElement("add");
            writer.WriteStartAttribute("key");
            writer.WriteString("HightlightColor");
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("value");
            writer.WriteEndAttribute();
            writer.WriteEndElement(); //</add>

            writer.WriteEndElement(); //</appSettings>
            writer.WriteEndElement(); // </configuration>
            writer.WriteEndDocument();
            //清除buffer并且关闭文件
            writer.Close();
        }
    }
}
