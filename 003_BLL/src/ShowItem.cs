/*
 * Stores which BiaoGeDM entries to show, grouped by strSQLX and ItemType, in an XML file shaped
 * SHOWITEMS/strSQLX/ItemType/Item. The constructor creates the file with its root when it is
 * missing, then loads it. GetShowItems reads a group into MoBanPZ objects, Append and Clear edit a
 * group through GetSubNode, and Save writes the whole document back to the same path. Edits live
 * only in memory until Save. After Close sets the document to null, Append and Clear do nothing,
 * GetShowItems returns null and Save throws.
 */
using System;
using System.IO;
using System.Xml;
using Model;
using System.Collections.Generic;
using Utility;
namespace BLL
{
    /// <summary>
    /// 对象ShowItem的配置文件的操作
    /// </summary>
    public class ShowItem
    {
        private string path;
        private XmlDocument xmlDoc = new XmlDocument();
        private string root = "SHOWITEMS";
        private string element = "Item";

        private string strATTBGTitle = "text";

        public ShowItem(string path)
        {
            try
            {
                this.path = path;
                if (!File.Exists(path))
                {
                    //创建新XML文档
                    Common.CreateXML(path, root);
                }
                xmlDoc.Load(path);

            }
            catch (Exception ex)
            {
                LogHelper.NormError("操作失败-----------", ex);
                throw ex;
            }
        }

        //查询对象显示的配置列表
        public List<MoBanPZ> GetShowItems(string strSQLX, string ItemType)
        {
            try
            {
                // Returns null, never an empty list, when the group is missing or has no Item
                // elements, so callers must check for null.
                List<MoBanPZ> retList = null;
                if (xmlDoc != null)
                {
                    // strSQLX and ItemType become XPath steps without escaping, so they must be
                    // valid element names. Anything else makes SelectNodes throw, which is logged
                    // and rethrown.
                    XmlNodeList xnl = xmlDoc.SelectNodes(root + "/" + strSQLX + "/" + ItemType + "/Item");
                    int nLength = xnl.Count;
                    if (nLength <= 0) return null;
                    foreach (XmlNode node in xnl)
                    {
                        string strBiaoGeDM = node.InnerText;
                        // An Item without a text attribute fails here and aborts the whole read.
                        string strBiaoGeMC = node.Attributes[strATTBGTitle].Value;
                        MoBanPZ mbpz = new MoBanPZ();
                        // Only BiaoGeDM and BiaoGeMC are filled; the other MoBanPZ fields keep
                        // their defaults.
                        mbpz.BiaoGeDM = strBiaoGeDM;
                        mbpz.BiaoGeMC = strBiaoGeMC;
                        if (retList == null) retList = new List<MoBanPZ>();
                        retList.Add(mbpz);
                    }
                    return retList;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogHelper.NormError("操作失败-----------", ex);
                throw ex;
            }
        }

        // 获取一个节点下面查找所需要的节点，如无则创建
        public XmlElement GetSubNode(XmlNode node, string strNode, string strSubNode)
        {
            try
            {
                // Finds or creates node/strNode/strSubNode, so repeated Appends to one group share
                // a single parent pair instead of creating duplicates. Example: on an empty root,
                // strNode "A" and strSubNode "B" create A, then B inside it, and return B; a
                // second call returns that same B.
                XmlElement firstElement = null, secondElement = null;
                if (node.SelectSingleNode(strNode) == null)
                {//创建新的查询子节点
                    firstElement = xmlDoc.CreateElement(strNode);
                    node.AppendChild(firstElement);
                }
                else firstElement = (XmlElement)node.SelectSingleNode(strNode);
                if (firstElement.SelectSingleNode(strSubNode) == null)
                {
                    secondElement = xmlDoc.CreateElement(strSubNode);
                    firstElement.AppendChild(secondElement);
                }
                else secondElement = (XmlElement)firstElement.SelectSingleNode(strSubNode);
                return secondElement;
            }
            catch (Exception ex)
            {
                LogHelper.NormError("操作失败-----------", ex);
                throw ex;
            }
        }

        //添加一个将显示的文件列表
        public void Append(string strSQLX, string ItemType, string bgdm, string bgtitle)
        {
            try
            {
                if (xmlDoc != null)
                {
                    XmlNode node = xmlDoc.SelectSingleNode(root);
                    // No check is made for an existing Item with the same code, so appending twice
                    // gives two entries.
                    XmlElement secondElement = GetSubNode(node, strSQLX, ItemType);
                    XmlElement xe = xmlDoc.CreateElement(element);
                    xe.SetAttribute(strATTBGTitle, bgtitle);
                    xe.InnerText = bgdm;
                    secondElement.AppendChild(xe);
                }
            }
            catch (Exception ex)
            {
                LogHelper.NormError("操作失败-----------", ex);
                throw ex;
            }
        }

        // 清理整个节点列表
        public void Clear(string strSQLX, string ItemType)
        {
            try
            {
                if (xmlDoc != null)
                {
                    // RemoveAll drops the Item children and any attributes of the ItemType element
                    // but keeps the element itself, so a following Append reuses it.
                    XmlNode node = xmlDoc.SelectSingleNode(root + "/" + strSQLX + "/" + ItemType);
                    if (node != null)
                        node.RemoveAll();
                }
            }
            catch (Exception ex)
            {
                LogHelper.NormError("操作失败-----------", ex);
                throw ex;
            }
        }

        //保存已修改的内容
        public void Save()
        {
            try
            {
                xmlDoc.Save(path);
            }
            catch (Exception ex)
            {
                LogHelper.NormError("操作失败-----------", ex);
                throw ex;
            }
        }

        public void Close()
        {
            // Releases the document without saving, so unsaved Append or Clear changes are lost.
            xmlDoc = null;
        }
    }
}
