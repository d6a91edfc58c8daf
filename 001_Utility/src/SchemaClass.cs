/*
 * Validates an XML file against an XSD schema with the MSXML 4 SAX reader and collects every
 * reported error into one numbered text. CheckArchXMLContent resets the shared fields, sets this
 * object as the reader's error handler, then parses. The callbacks run during parsing and update
 * those fields, so the message and result are read only after parseURL returns.
 */
using MSXML2;

namespace Utility
{
	public class SchemaClass : IVBSAXErrorHandler
	{
		public SchemaClass()
		{
		}

		private string m_strErrorMsg;

		public bool CheckArchXMLContent(string strArchXMLFilePath, string strXsdFilePath, out string strErrorMsg)
		{
			SAXXMLReader40		pReader;
			XMLSchemaCache40	pSchemaCache;
			// Each check starts afresh, so a reused instance reports only this file's errors.
			errorMesage = ""; index = 1; bResult = true;
			pReader		= new SAXXMLReader40Class();
			pSchemaCache	= new XMLSchemaCache40Class();

			pSchemaCache.add("",strXsdFilePath);

			pReader.putFeature("schema-validation", true);
			// Exhaustive errors lets the reader keep reporting after the first failure, so several
			// entries can build up.
			pReader.putFeature("exhaustive-errors", true);
			pReader.putProperty("schemas", pSchemaCache);
			pReader.errorHandler = this;

			/* Start validation. */
			pReader.parseURL(strArchXMLFilePath);

			strErrorMsg = errorMesage;
			return bResult;
		}

		private string errorMesage = "";
		private int index = 1;
		private bool bResult = true;

		#region IVBSAXErrorHandler Members

		public void error(IVBSAXLocator oLocator, ref string strErrorMessage, int nErrorCode)
		{
			// The first entry gets number 1; index then becomes 2 for the next entry.
			errorMesage = errorMesage + "错误"+index+"\n错误代码:"+nErrorCode+"\n描述:"+strErrorMessage+"\n";
			bResult=false;
			index++;
		}

		public void fatalError(IVBSAXLocator oLocator, ref string strErrorMessage, int nErrorCode)
		{
			errorMesage = errorMesage + "错误"+index+"\n错误代码:"+nErrorCode+"\n描述:"+strErrorMessage+"\n";
			bResult=false;
			index++;
		}

		public void ignorableWarning(IVBSAXLocator oLocator, ref string strErrorMessage, int nErrorCode)
		{
		}

		#endregion
	}



}
