/*
 * Upgrades a Jet/Access database file through the OLE DB classes in two ways. Execute reads a
 * version from a configuration XML, then walks the SqlData groups of an update-script XML. For
 * each group where VersionHandler.CompareVersion(localVersion, group version) is true, it runs
 * every non-empty sql element, one at a time, through ExecuteSql(string,string). That method
 * reports errors only through the shared executeFailed field, which Execute reads right after each
 * call. updateDataBase instead replaces the rows of DZSQ_KHD_MOBANPZ with those of cpmsNew.mdb
 * from the same folder, inside one transaction of the ExecuteSql class.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.IO;


namespace OffLineUpdate
{
	public class DataUpdate
	{
		
		#region 更新数据
		/// <summary>
		/// Starts as "3.0". Execute overwrites it with getVersion's result before comparing any
		/// group. getVersion returns this value unchanged when no component matches.
		/// </summary>
		private string localVersion="3.0";
		/// <summary>
		/// 更新数据库
		/// </summary>
		/// <param name="cpcDatapath">数据库路径</param>
		public void  updateDataBase(string cpcDatapath )
		{
			try
			{
				
				// CreateTransaction opens the connection, and it stays open until
				// CommitTransaction or RollbackTransaction.
				ExecuteSql executeSql =new ExecuteSql(this.GetConnectionStringNew(cpcDatapath));
				OleDbTransaction trans= executeSql.CreateTransaction();
				//先删除原来的数据，然后进行导入操作

				string strSql="delete from DZSQ_KHD_MOBANPZ";
			    // An empty array is needed because RunTransactionSQL loops over it, so passing
			    // null would throw.
			    OleDbParameter[] parameter=new OleDbParameter[0];
				if(-1 ==executeSql.RunTransactionSQL(strSql,parameter,trans))
				{
					executeSql.RollbackTransaction(trans) ;
				}
				// Example: cpcDatapath C:\data\cpms.mdb gives the source
				// C:\data\cpmsNew.mdb.[DZSQ_KHD_MOBANPZ]. A path with no backslash makes
				// LastIndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
				string strSql2="insert into DZSQ_KHD_MOBANPZ SELECT * FROM  "+cpcDatapath.Substring(0,cpcDatapath.LastIndexOf("\\"))+@"\cpmsNew.mdb.[DZSQ_KHD_MOBANPZ]";
				if(-1 ==executeSql.RunTransactionSQL(strSql2,parameter,trans))
				{
					executeSql.RollbackTransaction(trans) ;
				}
			  
				executeSql.CommitTransaction(trans);
				
				
			}
			catch(Exception ex){

				throw ex;
			}
			

		}

		#endregion

		#region 执行sql语句
 
		/// <summary>
		/// Each statement gets its own connection, opened with GetConnectionStringOld and with no
		/// transaction, so each statement is committed on its own.
		/// </summary>
		internal void ExecuteSql(string singleLineSql,string cpcDatapath)
		{
			OleDbConnection cn = new OleDbConnection();
			cn.ConnectionString = this.GetConnectionStringOld(cpcDatapath);
			// executeFailed is reset for each statement. It becomes true for any error except one whose
			// message contains 已经存在 after its first character. Such errors are ignored, so
			// statements for objects that already exist can be rerun.
			this.executeFailed=false;
			try
			{
				cn.Open();  
				OleDbCommand cmd = new OleDbCommand();
				cmd.Connection = cn;
				cmd.CommandText = singleLineSql;
				cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{ 
				if(ex.Message.IndexOf("已经存在")>0 )
				{
					this.executeFailed=false;
					//无须处理
				}
				else
				{
					this.executeFailed=true;
				}
			
			}
			finally
			{
				if(cn.State!=System.Data.ConnectionState.Closed)
				{
					cn.Close();
				}
			}
		}

		#endregion
		private bool executeFailed=false;
		#region 解析xml字符串
		/// <summary>
		/// Returns false only when the script file is missing and true once all chosen statements
		/// have run. Any other failure is rethrown as ExecutionEngineException.
		/// </summary>
		public bool Execute(string sourcePath,string cpcDatapath,string updateConfig)
		{
			try
			{
				if(!File.Exists(sourcePath))
				{
					return false;
				}
			
				localVersion=getVersion(updateConfig);
				XmlDocument xmldoc = new XmlDocument();
				// With no resolver, external DTDs and entities in the XML are not fetched.
				xmldoc.XmlResolver = null;
				xmldoc.Load(sourcePath);
				XmlNodeList sqlDataList=xmldoc.SelectNodes("UpdateSql/others/SqlData");
				foreach(XmlNode nodeItem in sqlDataList)
				{
					// A SqlData element without a version attribute throws NullReferenceException
					// here, which the catch wraps.
					if(VersionHandler.CompareVersion(this.localVersion,nodeItem.Attributes["version"].Value))
					{
						XmlNodeList nodeList=nodeItem.SelectNodes("sql");
						foreach(XmlNode node in nodeList)
						{
							if(node.InnerText!="")
							{
							
								this.ExecuteSql(node.InnerText,cpcDatapath);
								// Stops at the first failed statement. Statements that ran before
								// it stay applied.
								if(executeFailed)
								{
									throw new ExecutionEngineException("数据库升级执行出错！");
								}
							}
						
						}
						
					}
				}
			
		
				
				return true;
			}
			catch(Exception error)
			{
				// Loading a missing updateConfig in getVersion is one way to reach this catch, so
				// that case gets its own message.
				if(!File.Exists(updateConfig))
				{
					throw new ExecutionEngineException("不能获取updatesipo信息，可能你的软件在线更新程序没有安装",error);
				}
				throw new ExecutionEngineException("Execting SqlScript occured a error",error);
				
			}

		} 

		public string GetConnectionStringOld(string path)
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+path+";Jet OleDb:DataBase Password='<DB_PASSWORD>'"; 
		}
		public string GetConnectionStringNew(string path)
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+path+";Jet OleDb:DataBase Password=''"; 
		}

		/// <summary>
		/// 获得本地系统版本号
		/// </summary>
		private string getVersion(string path)
		{
			 
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.XmlResolver = null;
			 
			xmldoc.Load(path);

			// Finds the first component whose implement attribute is SqlScriptExecutor and reads
			// version from config/version/component with the same id. For example, id="a" reads
			// config/version/component[@id='a']/@version. A missing attribute or node throws
			// NullReferenceException.
			XmlNodeList nodeList=xmldoc.SelectNodes("config/register/application/component");
			
			foreach(XmlNode node in nodeList)
			{
				if(node.Attributes["implement"].Value=="SqlScriptExecutor")
				{
			
					localVersion=xmldoc.SelectSingleNode("config/version/component[@id='"+node.Attributes["id"].Value+"']").Attributes["version"].Value;
					break;
				}

			}
			return localVersion;
		}
		#endregion
	}
}
