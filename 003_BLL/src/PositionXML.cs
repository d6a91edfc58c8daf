/*
 * Remembers each window's left, top, width, height and maximize flag in an XML file under a
 * Position root, using one Form element per window with the window name as its text. The
 * constructor creates the file if needed and loads it. LoadSize applies a stored entry to a form,
 * or records the form's current bounds the first time it sees that form. SaveNewPosition writes
 * the form's state back into a node that the caller gets from GetSuitNode, and each change saves
 * the whole document to the same path.
 */
using System;
using System.Xml;
using System.IO;

namespace BLL
{
    /// <summary>
    /// 窗体位置配置
    /// </summary>
    public class PositionXML
    {
        private string fullpath = "";

        private string root = "Position";
        private string element = "Form";
        private XmlDocument xmlDoc = new XmlDocument();

        private string strATTLeft = "left";
        private string strATTTop = "top";
        private string strATTWidth = "width";
        private string strATTHeight = "height";
        private string strATTIsMaximize = "isMaximize";

        public PositionXML(string fullpath)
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

        public XmlNode GetSuitNode(string formname)
        {
            try
            {
                XmlElement root = xmlDoc.DocumentElement;

                // The match is on the exact window name, and the method is public so callers can
                // fetch the node to hand to SaveNewPosition; null means there is no entry or that
                // a lookup error was logged.
                return root.SelectSingleNode("//" + element + "[text()='" + formname + "']");
            }
            catch (Exception ex)
            {
                Utility.LogHelper.BusinessError("操作失败-----------", ex);
                return null;
            }
        }

        public void LoadSize(System.Windows.Forms.Form frm, string form_name)
        {
            XmlNode node = GetSuitNode(form_name);
            if (node != null)
            {
                // Bounds are applied before the maximize flag, so a maximized window still keeps
                // these stored bounds as the normal size it restores to. A missing attribute or a
                // non-numeric value throws here, since LoadSize has no catch.
                frm.Left = Convert.ToInt32(node.Attributes[strATTLeft].Value);
                frm.Top = Convert.ToInt32(node.Attributes[strATTTop].Value);
                frm.Width = Convert.ToInt32(node.Attributes[strATTWidth].Value);
                frm.Height = Convert.ToInt32(node.Attributes[strATTHeight].Value);
                bool isMaximize = bool.Parse(node.Attributes[strATTIsMaximize].Value);
                if (isMaximize)
                {
                    frm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                }
            }
            else
            {
                // On a first load nothing is applied to the form; instead its current bounds are
                // recorded with isMaximize false and saved.
                CreateNewPosition(form_name, frm);
            }
        }

        public void CreateNewPosition(string formname, System.Windows.Forms.Form frm)
        {
            try
            {
                XmlNode node = xmlDoc.SelectSingleNode(root);
                XmlElement xml = xmlDoc.CreateElement(element);
                xml.SetAttribute(strATTLeft, frm.Left.ToString());
                xml.SetAttribute(strATTTop, frm.Top.ToString());
                xml.SetAttribute(strATTWidth, frm.Width.ToString());
                xml.SetAttribute(strATTHeight, frm.Height.ToString());
                // The flag is written as "false" whatever the form's WindowState is at the moment,
                // and only SaveNewPosition ever sets it to "true".
                xml.SetAttribute(strATTIsMaximize, "false");
                xml.InnerText = formname;
                node.AppendChild(xml);
                Save();
            }
            catch (Exception ex)
            {
                Utility.LogHelper.BusinessError("操作失败-----------", ex);
                throw (ex);
            }
        }

        /// <summary>
        /// In the Maximized and Normal states, a null node or a missing attribute throws, so the
        /// node must be this window's Form element with all five attributes.
        /// </summary>
        public void SaveNewPosition(XmlNode node, System.Windows.Forms.Form frm)
        {
            switch (frm.WindowState)
            {
                case System.Windows.Forms.FormWindowState.Minimized:
                    // A minimized window's state is not stored, so the file keeps the last normal
                    // or maximized values.
                    break;
                case System.Windows.Forms.FormWindowState.Maximized:
                    // Only the flag changes and the last normal bounds stay, so the next LoadSize
                    // restores them underneath the maximized state.
                    node.Attributes[strATTIsMaximize].Value = "true";
                    Save();
                    break;
                case System.Windows.Forms.FormWindowState.Normal:
                    node.Attributes[strATTLeft].Value = frm.Left.ToString();
                    node.Attributes[strATTTop].Value = frm.Top.ToString();
                    node.Attributes[strATTWidth].Value = frm.Width.ToString();
                    node.Attributes[strATTHeight].Value = frm.Height.ToString();
                    node.Attributes[strATTIsMaximize].Value = "false";
                    Save();
                    break;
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
    }
}
