/*
 * Reads and writes fee settings kept in an XML file with a SETTINGS root holding ITEM elements.
 * Each ITEM is keyed by an ID attribute and carries Condition, fm, xx, wg and isUsed attributes. A
 * new file is seeded with seven items and saved, while an existing file is loaded as is.
 * LoadPreCompute copies the item whose ID equals an EmCostType's integer value into a
 * clsPreCompute, and SavePreCompute writes that object's values back under the same ID and saves
 * the whole file. After Close, loading and saving no longer touch the file.
 */
using System;
using System.Xml;
using System.IO;

namespace BLL
{
    /// <summary>
    /// 从配置文件中取出相关的金额
    /// </summary>
    public class PreComputeXML
    {
        private string fullpath = "";
        private string root = "SETTINGS";
        private string element = "ITEM";
        private XmlDocument xmlDoc = new XmlDocument();

        public PreComputeXML(string fullpath)
        {
            try
            {
                this.fullpath = fullpath;
                // The flag records whether the file was just created, so the default items are
                // added only then. An existing file that lacks an ITEM is never topped up, and
                // loading or saving for that cost type then does nothing.
                bool exists = true;
                if (!File.Exists(fullpath))
                {
                    Common.CreateXML(fullpath, root);
                    exists = false;
                }
                xmlDoc.Load(fullpath);
                if (!exists)
                {
                    // Each ITEM's text is only a label because lookups go by the ID attribute, so
                    // IDs must stay unique and match the integer values of EmCostType.
                    XmlNode nodeattr = xmlDoc.SelectSingleNode(root);
                    XmlElement xmlelement = xmlDoc.CreateElement(element);
                    xmlelement.SetAttribute("ID", "0");
                    xmlelement.SetAttribute("Condition", "-1");
                    xmlelement.SetAttribute("fm", "900");
                    xmlelement.SetAttribute("xx", "500");
                    xmlelement.SetAttribute("wg", "500");
                    xmlelement.SetAttribute("isUsed", "True");
                    xmlelement.InnerText = "申请费用";
                    nodeattr.AppendChild(xmlelement);

                    nodeattr = xmlDoc.SelectSingleNode(root);
                    xmlelement = xmlDoc.CreateElement(element);
                    xmlelement.SetAttribute("ID", "1");
                    xmlelement.SetAttribute("Condition", "-1");
                    xmlelement.SetAttribute("fm", "50");
                    xmlelement.SetAttribute("xx", "0");
                    xmlelement.SetAttribute("wg", "0");
                    xmlelement.SetAttribute("isUsed", "True");
                    xmlelement.InnerText = "公布印刷费";
                    nodeattr.AppendChild(xmlelement);

                    nodeattr = xmlDoc.SelectSingleNode(root);
                    xmlelement = xmlDoc.CreateElement(element);
                    xmlelement.SetAttribute("ID", "2");
                    xmlelement.SetAttribute("Condition", "30");
                    xmlelement.SetAttribute("fm", "50");
                    xmlelement.SetAttribute("xx", "50");
                    xmlelement.SetAttribute("wg", "50");
                    xmlelement.SetAttribute("isUsed", "True");
                    xmlelement.InnerText = "附加费";
                    nodeattr.AppendChild(xmlelement);

                    nodeattr = xmlDoc.SelectSingleNode(root);
                    xmlelement = xmlDoc.CreateElement(element);
                    xmlelement.SetAttribute("ID", "3");
                    xmlelement.SetAttribute("Condition", "300");
                    xmlelement.SetAttribute("fm", "150");
                    xmlelement.SetAttribute("xx", "150");
                    xmlelement.SetAttribute("wg", "150");
                    xmlelement.SetAttribute("isUsed", "True");
                    xmlelement.InnerText = "附加费";
                    nodeattr.AppendChild(xmlelement);

                    nodeattr = xmlDoc.SelectSingleNode(root);
                    xmlelement = xmlDoc.CreateElement(element);
                    xmlelement.SetAttribute("ID", "4");
                    xmlelement.SetAttribute("Condition", "10");
                    xmlelement.SetAttribute("fm", "150");
                    xmlelement.SetAttribute("xx", "150");
                    xmlelement.SetAttribute("wg", "150");
                    xmlelement.SetAttribute("isUsed", "True");
                    xmlelement.InnerText = "附加费";
                    nodeattr.AppendChild(xmlelement);

                    nodeattr = xmlDoc.SelectSingleNode(root);
                    xmlelement = xmlDoc.CreateElement(element);
                    xmlelement.SetAttribute("ID", "5");
                    xmlelement.SetAttribute("Condition", "-1");
                    xmlelement.SetAttribute("fm", "80");
                    xmlelement.SetAttribute("xx", "80");
                    xmlelement.SetAttribute("wg", "80");
                    xmlelement.SetAttribute("isUsed", "True");
                    xmlelement.InnerText = "优先权要求费";
                    nodeattr.AppendChild(xmlelement);

                    nodeattr = xmlDoc.SelectSingleNode(root);
                    xmlelement = xmlDoc.CreateElement(element);
                    xmlelement.SetAttribute("ID", "6");
                    xmlelement.SetAttribute("Condition", "34");
                    xmlelement.SetAttribute("fm", "2500");
                    xmlelement.SetAttribute("xx", "0");
                    xmlelement.SetAttribute("wg", "0");
                    xmlelement.SetAttribute("isUsed", "True");
                    xmlelement.InnerText = "实质审查费";
                    nodeattr.AppendChild(xmlelement);

                    Save();
                }
            }
            catch (Exception ex)
            {
                // Unlike the other XML helpers, this class rethrows errors here without logging
                // them.
                throw (ex);
            }
        }



        public XmlNode GetSuitPropertyNode(string idvalue)
        {
            try
            {
                XmlElement root = xmlDoc.DocumentElement;
                // The ID string must match exactly: an EmCostType with value 3 looks for ID='3',
                // so an ID written as "03" is not found; errors give null.
                return root.SelectSingleNode("//" + element + "[@ID='" + idvalue + "']");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// If no ITEM matches, precompute is left unchanged and keeps whatever IsUsed, amounts and
        /// CostType it already had. If a matching item has a missing attribute or a value that does
        /// not parse, this throws, since there is no catch.
        /// </summary>
        public void LoadPreCompute(clsPreCompute precompute, EmCostType costtype)
        {
            string costtypeInt = Convert.ToInt32(costtype).ToString();
            XmlNode _preComputeNode = GetSuitPropertyNode(costtypeInt);
            if (_preComputeNode != null)
            {
                // bool.Parse ignores case, so both the seeded "True" and the "True" or "False"
                // written by SavePreCompute read back correctly.
                precompute.IsUsed = bool.Parse(_preComputeNode.Attributes["isUsed"].Value);
                precompute.CostType = (EmCostType)(Convert.ToInt32(_preComputeNode.Attributes["ID"].Value));
                precompute.Conditions = Convert.ToInt32(_preComputeNode.Attributes["Condition"].Value);
                precompute.FMCost = Convert.ToInt32(_preComputeNode.Attributes["fm"].Value);
                precompute.XXCost = Convert.ToInt32(_preComputeNode.Attributes["xx"].Value);
                precompute.WGCost = Convert.ToInt32(_preComputeNode.Attributes["wg"].Value);
            }
        }

        /// <summary>
        /// The item to update is chosen by precompute.CostType, its ID and text are never changed,
        /// and nothing is written if no item has that ID.
        /// </summary>
        public void SavePreCompute(clsPreCompute precompute)
        {
            string costtypeInt = Convert.ToInt32(precompute.CostType).ToString();
            XmlNode _preComputeNode = GetSuitPropertyNode(costtypeInt);
            if (_preComputeNode != null)
            {
                _preComputeNode.Attributes["isUsed"].Value = precompute.IsUsed.ToString();
                _preComputeNode.Attributes["Condition"].Value = precompute.Conditions.ToString();
                _preComputeNode.Attributes["fm"].Value = precompute.FMCost.ToString();
                _preComputeNode.Attributes["xx"].Value = precompute.XXCost.ToString();
                _preComputeNode.Attributes["wg"].Value = precompute.WGCost.ToString();
                Save();
            }
        }

        public int GetNodesCount()
        {
            // This counts every child node of the root, not just ITEM elements, so XML comments
            // inside SETTINGS are counted too.
            return xmlDoc.DocumentElement.ChildNodes.Count;
        }

        private void Save()
        {
            try
            {
                xmlDoc.Save(fullpath);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        public void Close()
        {
            // After this, lookups catch the null document and return null, so LoadPreCompute and
            // SavePreCompute do nothing, while GetNodesCount throws.
            xmlDoc = null;
        }
    }
}
