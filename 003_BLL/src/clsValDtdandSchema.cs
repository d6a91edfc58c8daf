using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using Model;
using Utility;

namespace BLL
{
    /// <summary>
    /// 按配置（Config\ValDtdOrSchema.xml）用模板目录中的 XSD 或 DTD 验证案卷的 XML 文件
    /// </summary>
    public class clsValDtdandSchema
    {
        private readonly XmlDocument config = new XmlDocument();
        private readonly string templatePath;

        /// <param name="configPath">配置文件：ValDtdOrSchema/File 元素，属性 BIAOGEDM、Type（Schema 或 Dtd）、Name</param>
        /// <param name="templatePath">模板目录（以 \ 结尾），XSD 与 DTD 所在</param>
        public clsValDtdandSchema(string configPath, string templatePath)
        {
            config.XmlResolver = null;
            config.Load(configPath);
            this.templatePath = templatePath;
        }

        /// <summary>
        /// 验证案卷中配置了模板的每个 XML 文件（路径为 startupPath + 存储路径，doc 换成 xml），
        /// 全部通过返回 ""，否则每个文件（找不到的也算）一行：文件名称与错误
        /// </summary>
        public string checkXml(ShenQingListFiles sqlf, string startupPath)
        {
            StringBuilder result = new StringBuilder();
            foreach (ShenQingWJ file in new DAL.IShenQingWJ().GetSQFileList(sqlf.AJ.ANJUANBH))
            {
                XmlElement item = config.SelectSingleNode("ValDtdOrSchema/File[@BIAOGEDM='" + file.BIAOGEDM + "']") as XmlElement;
                string xmlPath = startupPath + file.CUNCHULJ.Replace("doc", "xml").Replace("DOC", "xml");
                if (item == null) continue;
                string msg = "找不到文件 " + xmlPath;
                bool ok = File.Exists(xmlPath) && (item.GetAttribute("Type") == "Dtd"
                    ? CheckDtd(xmlPath, out msg)
                    : new SchemaClass().CheckArchXMLContent(xmlPath, templatePath + item.GetAttribute("Name"), out msg));
                if (!ok) result.Append(file.WENJIANMC + "(" + file.BIAOGEDM + "): " + msg.Replace("\n", " ").Trim() + Environment.NewLine);
            }
            return result.ToString();
        }

        /// <summary>
        /// 按文件 DOCTYPE 中的 DTD（在模板目录中查找）验证
        /// </summary>
        private bool CheckDtd(string xmlPath, out string msg)
        {
            StringBuilder errors = new StringBuilder();
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, ValidationType = ValidationType.DTD, XmlResolver = new XmlUrlResolver() };
            settings.ValidationEventHandler += (s, e) => errors.Append(e.Message + " ");
            try
            {
                using (StreamReader text = new StreamReader(xmlPath))
                using (XmlReader reader = XmlReader.Create(text, settings, new Uri(Path.GetFullPath(templatePath.Replace('\\', Path.DirectorySeparatorChar)) + Path.DirectorySeparatorChar).AbsoluteUri))
                    while (reader.Read()) { }
            }
            catch (Exception ex)
            {
                errors.Append(ex.Message);
            }
            msg = errors.ToString();
            return msg == "";
        }
    }
}
