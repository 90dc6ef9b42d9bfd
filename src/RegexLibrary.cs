/*
 * Stores a tree of regex categories and named patterns in Library.xml: a RegexLibrary root holding
 * nested Type elements, each with a name attribute, and Item elements carrying a name and a value
 * pattern. Every public call reloads the file, finds nodes with XPath built from names quoted by
 * XPathString, and for changes edits that document and saves it back, so no state lives between
 * calls. Category names are matched at any depth and Item names across the whole library, so the
 * first match in document order wins when names repeat. Methods that change an existing library
 * catch any exception, show it in a message box and return false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace RegexTools
{
    /// <summary>
    /// 正规表达式管理和操作类
    /// </summary>
    public class RegexLibrary
    {
        /// <summary>
        /// 目录结构根结点名称
        /// </summary>
        public static string RootNodeName
        {
            get
            {
                // Callers pass this display text to mean the RegexLibrary element itself; wherever
                // a name equals it, the methods below address the root instead of searching for a
                // Type.
                return "正规表达式库";
            }
        }
        /// <summary>
        /// 正规表达式库文件
        /// </summary>
        public static string LibraryFile
        {
            get
            {
                // Resolved against the process working directory on every call, unlike the config
                // file in AppSittings, so a change of current directory changes which library file
                // is read and written.
                return System.IO.Path.Combine(Environment.CurrentDirectory, "Library.xml");
            }
        }
        /// <summary>
        /// 库文件是否存在
        /// </summary>
        public static bool IsLibraryFileExists
        {
            get
            {
                return File.Exists(LibraryFile);
            }
        }

        /// <summary>
        /// 获取正规表达式库XML结构
        /// </summary>
        /// <returns></returns>
        public static XmlDocument GetRegexLibraryXML()
        {
            XmlDocument xmldoc = new XmlDocument();
            // Each call parses the file anew, so every operation sees what the previous one saved;
            // Load throws when the file is missing or is not well-formed XML.
            xmldoc.Load(LibraryFile);
            return xmldoc;
        }

        /// <summary>
        /// 名称的 XPath 字符串（名称中可以有单引号和双引号）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string XPathString(string value)
        {
            // XPath 1.0 string literals have no escape for quotes, so the value is wrapped in
            // whichever quote it lacks: abc becomes 'abc'. A null value throws at Contains.
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            // Here the value holds an apostrophe: It's becomes "It's". With both kinds, a'b"c
            // becomes concat('a', "'", 'b"c'), the three pieces joining back to the original.
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            // A name holding both quote characters is joined from pieces, with each ' quoted by ".
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        /// <summary>
        /// 创建 正规表达式库
        /// </summary>
        public static void CreatRegexLibrary()
        {
            // Creates Library.xml, or overwrites an existing one, with a RegexLibrary root holding
            // one sample category that contains one sample Item; the element names written here
            // are the ones every XPath below relies on.
            XmlTextWriter writer = new XmlTextWriter(LibraryFile, System.Text.Encoding.UTF8);

            //使用Formatting属性指定自动产生的XML格式，Indented为将每一个子元素缩排
            writer.Formatting = System.Xml.Formatting.Indented;
            //用Indentation与IndentChar属性来指定这个被子元素缩排的空间字符数目，以及用来缩排的字符
            writer.Indentation = 4;

            // 建立文件开始、结束标记，就是告诉class这是一个XML档，这个动作也是自动产生的，
            //每一个XML档一定都要有这个标记。
            writer.WriteStartDocument();

            // The root element name must stay RegexLibrary, since the lookups below start from
            // /RegexLibrary.
            writer.WriteStartElement("RegexLibrary");

            //<Type name=""常用正规表达式"">
            writer.WriteStartElement("Type");
            writer.WriteStartAttribute("name");
            writer.WriteString("常用正规表达式");
            writer.WriteEndAttribute();

            //<Item name=""新建正规表达式1"" value=""[0-9]"" />
            writer.WriteStartElement("Item");
            writer.WriteStartAttribute("name");
            writer.WriteString("新建正规表达式1");
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("value");
            writer.WriteString("[0-9]");
            writer.WriteEndAttribute();
            writer.WriteEndElement(); //</Item>          

            writer.WriteEndElement(); //</Type>
            writer.WriteEndElement(); // </RegexLibrary>

            writer.WriteEndDocument();
            //清除buffer并且关闭文件
            writer.Close();
        }


        /// <summary>
        /// 获取父节点中的子节点列表
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        public static List<string> GetTypeNodeList(string TypeName)
        {
            // Collects the name attribute of each Type returned for TypeName, in document order;
            // an unknown name yields an empty list.
            XmlElement xe; List<string> typelist = new List<string>();
            XmlNodeList xnl = GetTypeSubNodeList(TypeName);
            foreach (XmlNode xn in xnl)
            {
                if (xn.Name == "Type")
                {
                    xe = (XmlElement)xn;
                    typelist.Add(xe.GetAttribute("name"));
                }
            }
            return typelist;
        }
        /// <summary>
        /// 获取根节点下的节点列表
        /// </summary>
        /// <returns></returns>
        public static List<string> GetTypeNodeList()
        {
            // Root overload: lists the top-level categories.
            return GetTypeNodeList(RootNodeName);
        }
        /// <summary>
        /// 获取某一结点下的子节点列表
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        private static XmlNodeList GetTypeSubNodeList(string TypeName)
        {
            XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
            XmlNodeList xnl;
            if (TypeName == RootNodeName)
            {
                xnl = xmldoc.SelectNodes("/RegexLibrary/Type");
            }
            else
            {
                // Matches Types of that name at any depth and returns their direct child Types, so
                // if two categories share the name, the children of both are listed.
                xnl = xmldoc.SelectNodes("//Type[@name=" + XPathString(TypeName) + "]/Type");
            }
            return xnl;
        }
        /// <summary>
        /// 获取分类节点
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        private static XmlNode GetTypeSingleNode(string TypeName)
        {
            XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
            XmlNode xn;
            if (TypeName == RootNodeName)
            {
                // The root is the RegexLibrary element itself, which has no name attribute.
                xn = xmldoc.SelectSingleNode("/RegexLibrary");
            }
            else
            {
                // SelectSingleNode returns the first match in document order, or null when no Type
                // has this name.
                xn = xmldoc.SelectSingleNode("//Type[@name=" + XPathString(TypeName) + "]");
            }
            return xn;
        }
        /// <summary>
        /// 指定新添加的节点是否存在
        /// </summary>
        /// <param name="ParentTypeName"></param>
        /// <param name="NewTypeName"></param>
        /// <returns></returns>
        public static bool IsTypeNodeExists(string ParentTypeName, string NewTypeName)
        {
            // A null or empty new name reports false without reading the file.
            if (string.IsNullOrEmpty(NewTypeName))
            {
                return false;
            }
            XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
            XmlNode xn;
            if (ParentTypeName != RootNodeName)
            {
                // Only direct children of a Type named ParentTypeName count; the same name
                // elsewhere in the tree does not. Example: with Type A holding Type X, asking
                // under A for X gives true, while asking under the root for X gives false.
                xn = xmldoc.SelectSingleNode("//Type[@name=" + XPathString(ParentTypeName) + "]/Type[@name=" + XPathString(NewTypeName) + "]");
            }
            else
            {
                xn = xmldoc.SelectSingleNode("/RegexLibrary/Type[@name=" + XPathString(NewTypeName) + "]");
            }
            if (xn == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 指定新添加的节点是否存在
        /// </summary>
        /// <param name="ParentNode"></param>
        /// <param name="NewTypeName"></param>
        /// <returns></returns>
        public static bool IsTypeNodeExists(XmlNode ParentNode, string NewTypeName)
        {
            XmlElement xe = (XmlElement)ParentNode;
            // GetAttribute returns an empty string when the node has no name attribute; the lookup
            // reloads the file rather than searching the document ParentNode belongs to.
            return IsTypeNodeExists(xe.GetAttribute("name"), NewTypeName);
        }
        /// <summary>
        /// 添加分类
        /// </summary>
        /// <param name="ParentTypeName"></param>
        /// <param name="NewTypeName"></param>
        /// <returns></returns>
        public static bool AddTypeNode(string ParentTypeName, string NewTypeName)
        {
            try
            {
                XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
                XmlNode xn;
                if (ParentTypeName != RootNodeName)
                {
                    // The new category goes under the first Type with this name in document order.
                    // Duplicate names are not checked here; IsTypeNodeExists answers that.
                    xn = xmldoc.SelectSingleNode("//Type[@name=" + XPathString(ParentTypeName) + "]");
                }
                else
                {
                    xn = xmldoc.SelectSingleNode("/RegexLibrary");
                }
                XmlElement xdNew = xmldoc.CreateElement("Type");
                xdNew.SetAttribute("name", NewTypeName);
                // If no parent was found, xn is null and this throws, which the catch turns into a
                // message box and a false result.
                xn.AppendChild(xdNew);
                xmldoc.Save(RegexLibrary.LibraryFile);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("分类添加失败！\n" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 修改分类信息
        /// </summary>
        /// <param name="ParentTypeName"></param>
        /// <param name="NewTypeName"></param>
        /// <param name="OldTypeName"></param>
        /// <returns></returns>
        public static bool UpdateTypeNode(string ParentTypeName, string NewTypeName, string OldTypeName)
        {
            try
            {
                XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
                XmlNode xn;
                if (ParentTypeName != RootNodeName)
                {
                    // The old name must be a direct child of the named parent, as in
                    // IsTypeNodeExists; an unmatched pair returns false with no message.
                    xn = xmldoc.SelectSingleNode("//Type[@name=" + XPathString(ParentTypeName) + "]/Type[@name=" + XPathString(OldTypeName) + "]");
                }
                else
                {
                    xn = xmldoc.SelectSingleNode("/RegexLibrary/Type[@name=" + XPathString(OldTypeName) + "]");
                }
                if (xn == null)
                {
                    return false;
                }
                XmlElement xe = (XmlElement)xn;
                // Only the name attribute changes, so nested categories and Items stay with the
                // renamed element.
                xe.SetAttribute("name", NewTypeName);
                xmldoc.Save(RegexLibrary.LibraryFile);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("分类保存失败！\n" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 删除分类信息（同时会删除对应的正规表达式）
        /// </summary>
        /// <param name="ParentTypeName"></param>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        public static bool DeleteTypeNode(string ParentTypeName, string TypeName)
        {
            try
            {
                XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
                XmlNode xn;
                if (ParentTypeName != RootNodeName)
                {
                    xn = xmldoc.SelectSingleNode("//Type[@name=" + XPathString(ParentTypeName) + "]/Type[@name=" + XPathString(TypeName) + "]");
                }
                else
                {
                    xn = xmldoc.SelectSingleNode("/RegexLibrary/Type[@name=" + XPathString(TypeName) + "]");
                }
                if (xn == null)
                {
                    return false;
                }
                // RemoveChild detaches the whole subtree, so every nested category and Item goes
                // in this one save.
                xn.ParentNode.RemoveChild(xn);             
                xmldoc.Save(RegexLibrary.LibraryFile);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("分类保存失败！\n" + ex.Message);
                return false;
            }
        }      

        /// <summary>
        /// 获取指定分类下的表达式列表(包括子分类)
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        public static DataTable GetItemTable(string TypeName)
        {
            XmlElement xe;
            // Two untyped string columns, filled with each Item's name and pattern in document
            // order.
            DataTable dt = new DataTable();
            dt.Columns.Add("ItemRemark");
            dt.Columns.Add("ItemValue");
            XmlNodeList xnl = GetItmeList(TypeName);

            foreach (XmlNode xn in xnl)
            {
                if (xn.Name == "Item")
                {
                    xe = (XmlElement)xn;
                    dt.Rows.Add(xe.GetAttribute("name"), xe.GetAttribute("value"));
                }
            }
            return dt;
        }
        /// <summary>
        /// 获取指定分类下的表达式节点列表
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        private static XmlNodeList GetItmeList(string TypeName)
        {
            XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
            XmlNodeList xnl;
            if (TypeName == RootNodeName)
            { 
                // For the root, every Item in the file is listed, including Items placed directly
                // under RegexLibrary.
                xnl = xmldoc.SelectNodes("//Item");
            }
            else
            {
                // descendant::Item reaches Items in nested categories too. The result is a node
                // set, so an Item lying under two nested categories of this name appears once.
                xnl = xmldoc.SelectNodes("//Type[@name=" + XPathString(TypeName) + "]/descendant::Item");
            }
            return xnl;
        }
        /// <summary>
        /// 填充表达式节点数据
        /// </summary>
        /// <param name="xn"></param>
        /// <param name="dt"></param>
        private static void fillItmeData(XmlNode xn, ref DataTable dt)
        {
            XmlElement xe;
            // Unlike GetItmeList this walks only direct children, so Items in nested categories
            // are not added; dt must already have the two columns the row values fill.
            foreach (XmlNode node in xn.ChildNodes)
            {
                if (node.Name == "Item")
                {
                    xe = (XmlElement)node;
                    dt.Rows.Add(xe.GetAttribute("name"), xe.GetAttribute("value"));
                }
            }
        }

        /// <summary>
        /// 添加新的正规表达式
        /// </summary>
        /// <param name="ParentTypeName"></param>
        /// <param name="ItemName"></param>
        /// <param name="ItemValue"></param>
        /// <param name="NewItemName"></param>
        /// <returns></returns>
        public static bool AddItem(string ParentTypeName, string ItemName, string ItemValue, out string NewItemName)
        {
            try
            {
                // Built from DateTime.Now.ToString("s"), the sortable yyyy-MM-ddTHH:mm:ss form,
                // then the second and millisecond counts unpadded, then fixed text; at second 5
                // and millisecond 42 the tail before the text is "542". Now is read three times,
                // so the parts may come from different instants. This out value is set even when a
                // name was supplied.
                NewItemName = System.DateTime.Now.ToString("s") + System.DateTime.Now.Second.ToString() + System.DateTime.Now.Millisecond.ToString() + "新建表达式说明";
                XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
                XmlNode xn;
                if (ParentTypeName != RootNodeName)
                {
                    xn = xmldoc.SelectSingleNode("//Type[@name=" + XPathString(ParentTypeName) + "]");
                }
                else
                {
                    xn = xmldoc.SelectSingleNode("/RegexLibrary");
                }
                if (xn != null)
                {
                    // An empty name falls back to the generated one, which the caller gets back
                    // through NewItemName.
                    if (ItemName == string.Empty)
                    {
                        ItemName = NewItemName;
                    }
                    // Item names are looked up across the whole library, not only under this
                    // parent, since the update, fetch and delete methods find Items by name alone.
                    XmlNode _xn = xmldoc.SelectSingleNode("//Item[@name=" + XPathString(ItemName) + "]");
                    if (_xn != null)
                    {
                        MessageBox.Show("当前表达式说明已经存在！");
                        return false;
                    }
                    XmlElement xdNew = xmldoc.CreateElement("Item");
                    xdNew.SetAttribute("name", ItemName);
                    xdNew.SetAttribute("value", ItemValue);
                    xn.AppendChild(xdNew);
                    xmldoc.Save(RegexLibrary.LibraryFile);
                    return true;
                }
                // An unknown parent returns false without a message.
                return false;
            }
            catch (Exception ex)
            {
                NewItemName = string.Empty;
                MessageBox.Show("数据保存失败！\n" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 添加新的正规表达式
        /// </summary>
        /// <param name="ParentTypeName"></param>
        /// <param name="ItemName"></param>
        /// <returns></returns>
        public static bool AddItem(string ParentTypeName, string ItemName)
        {
            string strItemName;
            // Adds a named Item with an empty pattern; the generated name is discarded.
            return AddItem(ParentTypeName, ItemName, string.Empty, out strItemName);
        }
        /// <summary>
        /// 添加新的正规表达式
        /// </summary>
        /// <param name="ParentTypeName"></param>
        /// <param name="ItemValue"></param>
        /// <param name="NewItemName"></param>
        /// <returns></returns>
        public static bool AddItem(string ParentTypeName, string ItemValue, out string NewItemName)
        {
            // Passing an empty name makes AddItem use and return the generated name.
            return AddItem(ParentTypeName, string.Empty, ItemValue, out NewItemName);
        }
        /// <summary>
        /// 修改正规表达式名称
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="NewItemName"></param>
        /// <returns></returns>
        public static bool UpdateItemName(string ItemName, string NewItemName)
        {
            try
            {
                // An empty new name is refused. Unlike AddItem, this does not check whether
                // another Item already uses NewItemName.
                if (NewItemName == string.Empty)
                {
                    return false;
                }
                XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
                // Only the first Item with this name in document order is renamed.
                XmlNode xn = xmldoc.SelectSingleNode("//Item[@name=" + XPathString(ItemName) + "]");
                if (xn != null)
                {
                    XmlElement xe = (XmlElement)xn;
                    xe.SetAttribute("name", NewItemName);
                    xmldoc.Save(RegexLibrary.LibraryFile);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据保存失败！\n" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 修改正规表达式值
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="ItemValue"></param>
        /// <returns></returns>
        public static bool UpdateItemValue(string ItemName, string ItemValue)
        {
            try
            {
                XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
                // The first Item with this name gets the new pattern; an empty pattern is stored
                // as an empty attribute.
                XmlNode xn = xmldoc.SelectSingleNode("//Item[@name=" + XPathString(ItemName) + "]");
                if (xn != null)
                {
                    XmlElement xe = (XmlElement)xn;
                    xe.SetAttribute("value", ItemValue);
                    xmldoc.Save(RegexLibrary.LibraryFile);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据保存失败！\n" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 获取对应的正则表达式
        /// </summary>
        /// <param name="ItemName"></param>
        /// <returns></returns>
        public static string GetItemValue(string ItemName)
        {
            try
            {
                XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
                XmlNode xn = xmldoc.SelectSingleNode("//Item[@name=" + XPathString(ItemName) + "]");
                if (xn != null)
                {
                    XmlElement xe = (XmlElement)xn;
                    return xe.GetAttribute("value");
                }
                // An unknown name and an Item with an empty pattern both give an empty string, so
                // callers cannot tell them apart from the result.
                return string.Empty;
            }
            catch (Exception ex)
            {
                MessageBox.Show("没有找到对应的正规表达式！\n" + ex.Message);
                return string.Empty;
            }

        }
        /// <summary>
        /// 删除正则表达式
        /// </summary>
        /// <param name="ItmeName"></param>
        /// <returns></returns>
        public static bool DeleteItme(string ItmeName)
        {
            try
            {
                XmlDocument xmldoc = RegexLibrary.GetRegexLibraryXML();
                XmlNode xn = xmldoc.SelectSingleNode("//Item[@name=" + XPathString(ItmeName) + "]");
                if (xn != null)
                {
                    // The Item is detached from whichever category holds it; no other Item of the
                    // same name is touched.
                    xn.ParentNode.RemoveChild(xn);
                    xmldoc.Save(RegexLibrary.LibraryFile);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据删除！\n" + ex.Message);
                return false;
            }
        }
    }
}
