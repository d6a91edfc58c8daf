/*
 * Keeps an integer counter per name in an XML file with a NODES root, using one NODE element per
 * name with the name as text and the value in a count attribute. The constructor creates the file
 * if it is absent and loads it once. GetAmount reads a counter and adds it at 0 when it is
 * missing, and SaveNodeCount overwrites a counter. Each write saves the whole document back to the
 * same path.
 */
using System;
using System.Xml;
using System.IO;

namespace BLL
{
    public class NodeCountXML
    {
        private string fullpath = "";
        private string root = "NODES";
        private string element = "NODE";
        private XmlDocument xmlDoc = new XmlDocument();
        private string strATTCount = "count";

        public NodeCountXML(string fullpath)
        {
            try
            {
                this.fullpath = fullpath;
                if (!File.Exists(fullpath))
                {
                    Common.CreateXML(fullpath, root);
                }
                xmlDoc.Load(fullpath);
            }
            catch (Exception ex)
            {
                Utility.LogHelper.BusinessError("操作失败-----------", ex);
                throw (ex);
            }
        }

        private XmlNode GetSuitNode(string formname)
        {
            try
            {
                XmlElement root = xmlDoc.DocumentElement;
                // The element's text must equal the name exactly, so "Foo" and "Foo " are
                // different counters, and a lookup error is logged and gives null.
                return root.SelectSingleNode("//" + element + "[text()='" + formname + "']");
            }
            catch (Exception ex)
            {
                Utility.LogHelper.BusinessError("操作失败-----------", ex);
                return null;
            }
        }

        /// <summary>
        /// For example, for a NODE element with count="3" and text Foo, GetAmount("Foo") returns 3.
        /// A missing or non-numeric count is logged and gives 0 without changing the file.
        /// </summary>
        public int GetAmount(string node_name)
        {
            XmlNode node = GetSuitNode(node_name);
            if (node != null)
            {
                try
                {
                    return Convert.ToInt32(node.Attributes[strATTCount].Value);
                }
                catch (Exception ex)
                {
                    Utility.LogHelper.BusinessError("操作失败-----------", ex);
                    return 0;
                }
            }
            else
            {
                // The first request for an unknown name writes a NODE with count 0 and saves the
                // file, so later SaveNodeCount calls for that name find it.
                CreateNewNode(node_name, 0);
                return 0;
            }
        }

        public void CreateNewNode(string nodename, int count)
        {
            try
            {
                // The root is found by its name NODES, so if the file has a different root, node
                // is null and the append throws, which is logged and rethrown.
                XmlNode node = xmlDoc.SelectSingleNode(root);
                XmlElement xml = xmlDoc.CreateElement(element);
                xml.SetAttribute(strATTCount, count.ToString());
                xml.InnerText = nodename;
                node.AppendChild(xml);
                Save();
            }
            catch (Exception ex)
            {
                Utility.LogHelper.BusinessError("操作失败-----------", ex);
                throw (ex);
            }
        }

        private void Save()
        {
            try
            {
                xmlDoc.Save(fullpath);
            }
            catch (Exception ex)
            {
                Utility.LogHelper.BusinessError("操作失败-----------", ex);
                throw (ex);
            }
        }

        public void SaveNodeCount(string nodename, int count)
        {
            try
            {
                // The node must already exist, for example through GetAmount or CreateNewNode, or
                // else node is null and the resulting exception is logged and rethrown.
                XmlNode node = GetSuitNode(nodename);
                node.Attributes[strATTCount].Value = count.ToString();
                Save();
            }
            catch (Exception ex)
            {
                Utility.LogHelper.BusinessError("操作失败-----------", ex);
                throw (ex);
            }
        }

    }
}
