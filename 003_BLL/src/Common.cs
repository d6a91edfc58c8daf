/*
 * Holds shared business-layer helpers and the small data holders passed between screens. Common
 * creates an XML file if it is missing, reads child-node text, records deleted files through
 * DeletedFile and reformats compact dates. Common also folds the seven EmSQLX application types
 * into three EmWSQLX groups. DelegateCompanyS forwards each call to a fresh DAL.IDelegateCompany.
 * ConvertEnumValue turns the detailed application-type text produced by ConvertEnumText.SQLX back
 * into an EmSQLX.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Model;
using Utility;

namespace BLL
{
    public class Common
    {
        /// <summary>
        /// Creates the file only when it does not exist yet, so an existing file's content is never
        /// overwritten. The new file gets a UTF-8 XML declaration and, when rootNode is non-empty,
        /// one empty root element indented by four spaces.
        /// </summary>
        public static void CreateXML(string path, string rootNode)
        {
            if (!File.Exists(path))
            {
                XmlTextWriter writer = new XmlTextWriter(path, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;
                writer.WriteStartDocument();
                // With an empty rootNode only the declaration is written, which leaves a document
                // with no root element.
                if (rootNode != "")
                {
                    writer.WriteStartElement(rootNode, null);
                    writer.WriteEndElement();
                }
                // Flush then Close pushes the buffered output to disk and releases the file handle
                // before anyone reads the path.
                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// SubNodeText is an XPath evaluated relative to node, and only the first match is used. A
        /// missing match gives "" rather than null, so callers can use the result directly.
        /// </summary>
        public static string GetSingleNodeText(XmlNode node, string SubNodeText)
        {
            XmlNode subNode = node.SelectSingleNode(SubNodeText);
            if (subNode != null)
                return subNode.InnerText;
            else
                return "";
        }

        /// <summary>
        /// Loads the deletion record at xmlpath, adds one entry and writes it back. Save must
        /// follow Append or the new entry stays in memory only.
        /// </summary>
        public static void AppendDeletedFile(string xmlpath, EmDeleteType deleteType, string filepath)
        {
            try
            {
                DeletedFile deletedFile = new DeletedFile(xmlpath);
                deletedFile.Append(deleteType, filepath);
                deletedFile.Save();
            }
            catch (Exception ex)
            {
                // The failure is logged here and then rethrown, so the caller still sees the
                // exception.
                LogHelper.BusinessError("操作失败-----------", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Expects a compact yyyyMMdd string, e.g. "20240315" becomes "2024-03-15"; surrounding blanks
        /// are trimmed first. Any other length yields
        /// ConstClass.NO_LIMIT_DATE ("1970-01-01"). A null argument throws.
        /// </summary>
        public static string FormatDate(string strOldDate)
        {
            string strResult = "";
            strOldDate = strOldDate.Trim();
            // Only the length is checked, so any eight characters are split 4-2-2.
            if (strOldDate.Length == 8)
            {
                strResult = strOldDate.Substring(0, 4) + "-" + strOldDate.Substring(4, 2) + "-" + strOldDate.Substring(6, 2);
            }
            else
            {
                strResult = ConstClass.NO_LIMIT_DATE;
            }
            return strResult;
        }

        /// <summary>
        /// Groups application types: the three ordinary kinds map to PTSQ, the two PCT kinds to
        /// PCTSQ, and reexamination and invalidation to FSWX. For example, PXSQ returns PCTSQ.
        /// </summary>
        public static EmWSQLX GetWSQLX(EmSQLX sqlx)
        {
            switch (sqlx)
            {
                case EmSQLX.FMSQ:
                case EmSQLX.XXSQ:
                case EmSQLX.WGSQ:
                    return EmWSQLX.PTSQ;
                case EmSQLX.PFSQ:
                case EmSQLX.PXSQ:
                    return EmWSQLX.PCTSQ;
                case EmSQLX.FSSQ:
                case EmSQLX.WXSQ:
                    return EmWSQLX.FSWX;
                // Any value outside the seven listed falls back to the ordinary group.
                default:
                    return EmWSQLX.PTSQ;
            }
        }
    }

    // 存储界面传值中使用的附件类
    public class AttachFile
    {
        private string name;
        private string type;
        private int pages;
        private int copies;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Pages
        {
            get { return pages; }
            set { pages = value; }
        }

        public int Copies
        {
            get { return copies; }
            set { copies = value; }
        }
    }

    // 存储界面传值中使用的导入文件类
    public class ImportedFile
    {
        private bool isNew;
        private string fileType;
        private string fileName;
        private string filebgdm;

        public string FileBGDM
        {
            get { return filebgdm; }
            set { filebgdm = value; }
        }

        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        public string FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }

    /// <summary>
    /// 文件下载的时候用的附件信息
    /// </summary>
    public class AttachInfoInDownload
    {
        private string wenJianMC;
        private string wenJianLX;
        /// <summary>
        /// Starts as "0", so a download entry has that value unless a caller overwrites it.
        /// </summary>
        private string yeWuLX = "0";
        private string wenJianMS;

        public string WenJianMC
        {
            get { return wenJianMC; }
            set { wenJianMC = value; }
        }

        public string WenJianLX
        {
            get { return wenJianLX; }
            set { wenJianLX = value; }
        }

        public string YeWuLX
        {
            get { return yeWuLX; }
            set { yeWuLX = value; }
        }

        public string WenJianMS
        {
            get { return wenJianMS; }
            set { wenJianMS = value; }
        }
    }

    /// <summary>
    /// Pairs an application file with a notification so both can be passed together as one value.
    /// </summary>
    public class TZSReplyFile
    {
        private ShenQingWJ sqwj;
        private TongZhiShu tzs;

        public ShenQingWJ SQWJ
        {
            set { sqwj = value; }
            get { return sqwj; }
        }

        public TongZhiShu TZS
        {
            set { tzs = value; }
            get { return tzs; }
        }
    }

	/// <summary>
	/// 通过该类可传递DataGridViewRow间的任意数据，前提是要将该类做为XXX.Tag
	/// </summary>
	public class ExtendTag
	{
		/// <summary>
		/// 传递Model
		/// </summary>
		private object data_tag;
		/// <summary>
		/// 传递控件的状态
		/// </summary>
		private object state_tag;

		public object DataTag
		{
			get { return this.data_tag; }
			set { this.data_tag = value; }
		}

		public object StateTag
		{
			get { return this.state_tag; }
			set { this.state_tag = value; }
		}

		public ExtendTag()
		{}

		/// <summary>
		/// Stores the model directly; StateTag stays null until set.
		/// </summary>
		public ExtendTag(object data_tag)
		{
			this.data_tag = data_tag;
		}
	}

	/// <summary>
	/// 代理关系中的代理机构和代理人信息的数据处理类
	/// </summary>
	public class DelegateCompanyS
	{
		/// <summary>
		/// Each method in this class builds a new DAL.IDelegateCompany and returns that call's
		/// result unchanged. No instance is kept between calls, so the order of calls does not
		/// matter here.
		/// </summary>
		public int Insert(string DAILIJGDM, string DAILIJGMC)
		{
			DAL.IDelegateCompany idelegate = new DAL.IDelegateCompany();
			return idelegate.Insert(DAILIJGDM, DAILIJGMC);
		}
		public int delete()
		{
			DAL.IDelegateCompany idelegate = new DAL.IDelegateCompany();
			return idelegate.Delete();
		}
		public int deleteDlr()
		{
			DAL.IDelegateCompany idelegate = new DAL.IDelegateCompany();
			return idelegate.DeleteDlr();
		}
		public int update(string DAILIJGDM)
		{
			DAL.IDelegateCompany idelegate = new DAL.IDelegateCompany();
			return idelegate.Update(DAILIJGDM);
		}
		public  DelegateCompany select()
		{
			DAL.IDelegateCompany idelegate = new DAL.IDelegateCompany();
			return idelegate.Select();
		}

		public int InsertPerson(clsDelegatePerson person)
		{
			DAL.IDelegateCompany idelegate = new DAL.IDelegateCompany();
			return idelegate.InsertPerson(person);
		}
		public int deletePerson(int str)
		{
			DAL.IDelegateCompany idelegate = new DAL.IDelegateCompany();
			return idelegate.DeletePerson(str);
		}
		public int updatePerson(clsDelegatePerson person)
		{
			DAL.IDelegateCompany idelegate = new DAL.IDelegateCompany();
			return idelegate.UpdatePerson(person);
		}
		public System.Data.DataSet selectPerson()
		{
			DAL.IDelegateCompany idelegate = new DAL.IDelegateCompany();
			return idelegate.SelectPerson();
		}
		/// <summary>
		/// 从多个代理机构选择代理人(新添加的带有当前代理机构编码的代理人信息)
		/// </summary>
		/// <returns></returns>
		public System.Data.DataSet selectPersonCb()
		{
			DAL.IDelegateCompany idelegate = new DAL.IDelegateCompany();
			return idelegate.SelectPersonCb();
		}
	}

    public class ConvertEnumValue
    {
        /// <summary>
        /// Reverses ConvertEnumText.SQLX with IsMaxType false: each of its seven detailed texts
        /// maps back to the same enum value.
        /// </summary>
        public static EmSQLX SQLX(string text)
        {
            // Text that matches no case, including the grouped labels such as "普通申请", leaves this
            // FMSQ default.
            EmSQLX sqlx = EmSQLX.FMSQ;

            switch (text)
            {
                case "普通申请发明":
                    sqlx = EmSQLX.FMSQ;
                    break;

                case "普通申请新型":
                    sqlx = EmSQLX.XXSQ;
                    break;

                case "普通申请外观":
                    sqlx = EmSQLX.WGSQ;
                    break;

                case "PCT申请发明":
                    sqlx = EmSQLX.PFSQ;
                    break;

                case "PCT申请新型":
                    sqlx = EmSQLX.PXSQ;
                    break;

                case "复审":
                    sqlx = EmSQLX.FSSQ;
                    break;

                case "无效":
                    sqlx = EmSQLX.WXSQ;
                    break;
            }

            return sqlx;
        }
    }
}
