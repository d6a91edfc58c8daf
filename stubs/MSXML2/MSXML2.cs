// 替身 / STAND-IN: this file stands in for the MSXML 4.0 SAX reader and schema cache (COM library
// MSXML2), which exist only on Windows. Validation is handed on to System.Xml: the document is
// read with an XmlReader over the cached schemas, every validation error reaches the error
// handler's error(), and a malformed document reaches fatalError(). Only the members that
// SchemaClass calls are here.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace MSXML2
{
    /// <summary>出错位置（调用方不读取，这里传 null）</summary>
    public interface IVBSAXLocator
    {
    }

    /// <summary>错误处理接口</summary>
    public interface IVBSAXErrorHandler
    {
        void error(IVBSAXLocator oLocator, ref string strErrorMessage, int nErrorCode);
        void fatalError(IVBSAXLocator oLocator, ref string strErrorMessage, int nErrorCode);
        void ignorableWarning(IVBSAXLocator oLocator, ref string strErrorMessage, int nErrorCode);
    }

    public interface XMLSchemaCache40
    {
        void add(string namespaceURI, object var);
    }

    public interface SAXXMLReader40
    {
        void putFeature(string strName, bool fValue);
        void putProperty(string strName, object varValue);
        IVBSAXErrorHandler errorHandler { get; set; }
        void parseURL(string strURL);
    }

    /// <summary>模式缓存：命名空间与 XSD 文件</summary>
    public class XMLSchemaCache40Class : XMLSchemaCache40
    {
        internal readonly XmlSchemaSet Schemas = new XmlSchemaSet();

        public void add(string namespaceURI, object var)
        {
            Schemas.Add(namespaceURI == "" ? null : namespaceURI, var.ToString());
        }
    }

    /// <summary>SAX 读取器：按 schema-validation、exhaustive-errors 与 schemas 校验文档</summary>
    public class SAXXMLReader40Class : SAXXMLReader40
    {
        /// <summary>校验错误的代码（MSXML 的 XML_E_INVALID 一类）</summary>
        private const int ValidationErrorCode = unchecked((int)0xC00CE00D);
        /// <summary>文档格式错误的代码</summary>
        private const int FatalErrorCode = unchecked((int)0xC00CE508);

        private readonly Dictionary<string, bool> features = new Dictionary<string, bool>();
        private XMLSchemaCache40Class schemas;

        public IVBSAXErrorHandler errorHandler { get; set; }

        public void putFeature(string strName, bool fValue) { features[strName] = fValue; }

        public void putProperty(string strName, object varValue)
        {
            if (strName == "schemas") schemas = (XMLSchemaCache40Class)varValue;
        }

        private bool Feature(string name)
        {
            bool value;
            return features.TryGetValue(name, out value) && value;
        }

        public void parseURL(string strURL)
        {
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            bool stop = false;
            if (Feature("schema-validation") && schemas != null)
            {
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = schemas.Schemas;
                settings.ValidationEventHandler += (s, e) =>
                {
                    if (stop || errorHandler == null) return;
                    string msg = e.Message;
                    if (e.Severity == XmlSeverityType.Warning) errorHandler.ignorableWarning(null, ref msg, ValidationErrorCode);
                    else errorHandler.error(null, ref msg, ValidationErrorCode);
                    if (e.Severity == XmlSeverityType.Error && !Feature("exhaustive-errors")) stop = true;
                };
            }
            try
            {
                using (XmlReader reader = XmlReader.Create(strURL, settings))
                    while (!stop && reader.Read()) { }
            }
            catch (XmlException ex)
            {
                string msg = ex.Message;
                if (errorHandler != null) errorHandler.fatalError(null, ref msg, FatalErrorCode);
            }
        }
    }
}
