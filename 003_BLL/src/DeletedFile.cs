/*
 * Keeps a persistent XML queue of files and folders to delete. The constructor creates the
 * document with a DeletedEntries root when the path is missing, then loads it. Append adds
 * DeleteEntry elements with a numeric type and status 0, Delete works through them, and Save
 * writes the document back to the same path. Entries already marked 1 are removed on the next
 * Delete, so an item needs two Delete/Save cycles to leave the file.
 */
using System;
using System.IO;
using System.Xml;
using Utility;
namespace BLL
{
    public class DeletedFile
    {
        private string path;
        private XmlDocument xmlDoc = new XmlDocument();
        private string root = "DeletedEntries";
        private string element = "DeleteEntry";

        private string strATTDeleteType = "DeletedType";
        private string strATTDeleteStatus = "DeletedStatus";

        /// <summary>
        /// Failures are logged and rethrown, so a caller never gets an object without a loaded
        /// document.
        /// </summary>
        public DeletedFile(string path)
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
                LogHelper.BusinessError("操作失败-----------", ex);
                throw ex;
            }
        }

        //添加一个将删除内容
        public void Append(EmDeleteType delType, string path)
        {
            try
            {
                // The entry stores the enum's integer value as DeletedType and starts pending with
                // DeletedStatus 0. Duplicate paths are not checked, so the same path can be queued
                // twice. Once Save has set xmlDoc to null, this call does nothing.
                if (xmlDoc != null)
                {
                    XmlNode node = xmlDoc.SelectSingleNode(root);
                    XmlElement xe = xmlDoc.CreateElement(element);
                    xe.SetAttribute(strATTDeleteType, Convert.ToInt32(delType).ToString());
                    xe.SetAttribute(strATTDeleteStatus, "0");
                    xe.InnerText = path;
                    node.AppendChild(xe);
                }
            }
            catch (Exception ex)
            {
                LogHelper.BusinessError("操作失败-----------", ex);
                throw ex;
            }
        }

        //执行删除操作
        public void Delete()
        {
            try
            {
                // Walks from the last entry to the first, because removing a node from the live
                // list shifts the indexes after it. Going backwards keeps the indexes still to be
                // visited valid.
                XmlNodeList xnl = xmlDoc.GetElementsByTagName(element);
                int nlLength = xnl.Count;
                for (int i = nlLength - 1; i >= 0; i--)
                {
                    XmlNode n = xnl[i];
                    string strPath = n.InnerText;
                    string delStatus = n.Attributes[strATTDeleteStatus].Value;
                    string delType = n.Attributes[strATTDeleteType].Value;

                    // Any type value other than None or File falls to the folder branch below.
                    EmDeleteType type = (EmDeleteType)Convert.ToInt32(delType);

                    // Status 1 means the item was handled on an earlier run, so only its entry is
                    // removed now.
                    if (delStatus == "1")
                    {
                        n.ParentNode.RemoveChild(n);
                    }
                    else
                    {
                        //不操作任何
                        if (type == EmDeleteType.None) continue;
                        //操作文件
                        if (type == EmDeleteType.File)
                        {
                            if (File.Exists(strPath))
                            {
                                File.Delete(strPath);
                            }
                        }
                        //操作文件夹
                        else
                        {
                            if (Directory.Exists(strPath))
                            {
                                // Recursive: the folder and everything in it are deleted.
                                Directory.Delete(strPath, true);
                            }
                        }
                        //更改标签为已删除
                        n.Attributes[strATTDeleteStatus].Value = "1";
                    }
                }
            }
            catch (Exception dex)
            {
                // Unlike the other methods, this one does not rethrow. The first failure stops the
                // loop: entries already marked keep their new status, and the rest stay pending
                // until Save and a later Delete.
                LogHelper.BusinessError("操作失败-----------", dex);
            }
        }

        public void Save()
        {
            try
            {
                xmlDoc.Save(path);
            }
            catch (Exception ex)
            {
                LogHelper.BusinessError("操作失败-----------", ex);
                throw ex;
            }
            // The document is dropped after saving, so each instance can be saved only once.
            // Afterwards Append does nothing and Delete only logs an error.
            xmlDoc = null;
        }

    }
}
