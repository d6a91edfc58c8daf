/*
 * Reads an XML server list, takes the first Server element whose status attribute reads true, and
 * builds an ODBC connection from its DataBase child. InitDBConn does the XML walk and hands six
 * settings to GetConnection. GetConnection shifts the stored password back with DeCode, picks a
 * driver string by the type value and opens an OdbcConnection kept in the shared con field. Every
 * failure path returns false and leaves a message in strError, which callers read through
 * ErrorString. InitDBConn never lets an exception escape.
 */
using System;

namespace BLL
{
    using System.Data;
    using System.Xml;
    using System.Data.Odbc;



    public class BatchDBLib
    {
        /// <summary>
        /// Holds the object built by the most recent GetConnection call and stays null until then.
        /// It is set even when opening fails, and GetConnection's finally block closes it, so
        /// callers receive it closed.
        /// </summary>
        public OdbcConnection Connection
        {
            get { return con; }
            set { con = value; }
        }
        public string ErrorString
        {
            get { return strError; }
            set { strError = value; }
        }

        /// <summary>
        /// Returns true only when a Server element has status true (case and surrounding spaces
        /// ignored) and the connection opens. Only the first enabled server is tried: the return
        /// inside the loop ends the search, so a later enabled server is never used even if the
        /// first one fails. Example: for statuses "false" then " TRUE ", the second server is used.
        /// </summary>
        public bool InitDBConn(string dbFile)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(dbFile);
                XmlNodeList nodelist = doc.SelectNodes("config/Server");
                if (nodelist.Count > 0)
                {

                    foreach (XmlNode node in nodelist)
                    {
                        if (node.Attributes["status"] != null)
                        {
                            if (node.Attributes["status"].Value.Trim().ToLower() == "true")
                            {
                                XmlNode subnode = node.SelectSingleNode("DataBase");
                                if (subnode == null)
                                {
                                    strError = "没有配置服务器相应的数据库";
                                    return false;
                                }
                                // A DataBase element without a type attribute, or one lacking any
                                // of the five child elements, fails on this null access. The catch
                                // below turns that into strError and false.
                                string dbtype = subnode.Attributes["type"].Value;
                                string dbServer = subnode.SelectSingleNode("datasource").InnerText;
                                string dbName = subnode.SelectSingleNode("initialcatalog").InnerText;
                                string userId = subnode.SelectSingleNode("userid").InnerText;
                                string pwd = subnode.SelectSingleNode("password").InnerText;
                                string dbPort = subnode.SelectSingleNode("port").InnerText;
                                return GetConnection(dbtype, dbServer, dbName, userId, pwd, dbPort);
                            }

                        }
                    }
                    // Reached only when Server elements exist but none has status true.
                    strError = "没有启用的服务器，请检查status属性";
                    return false;
                }
                else
                {
                    strError = "没有数据库所属的服务器信息";
                    return false;
                }

            }
            catch (Exception ex)
            {
                strError = ex.Message;
                return false;
            }
            finally
            {
                doc = null;
            }
        }

        private bool GetConnection(string dbtype, string dbServer, string dbName, string userId, string pwd, string dbPort)
        {
            string strDSN = "";
            // Passwords are stored shifted, so DeCode takes 3 off each char code before the
            // password goes into the connection string.
            pwd = DeCode(pwd);
            try
            {
                // Type matching ignores case. A type other than the three listed builds no driver
                // string, and any resulting failure of Open is reported through the catch.
                switch (dbtype.ToLower())
                {
                    case "sql2005":
                        strDSN = "Driver={SQL Server};Server=" + dbServer + ";Database=" + dbName + ";Uid=" + userId + ";Pwd=" + pwd;
                        break;
                    case "oracle":
                        // The Oracle form carries only user, password and server; dbName and
                        // dbPort are not used here.
                        strDSN = @"Driver={Microsoft ODBC for Oracle};Uid="
                            + userId + ";Pwd="
                            + pwd + ";Server="
                            + dbServer + "";
                        break;
                    case "mysql":

                        //odbc方式连接
                        strDSN = "Driver={MySQL ODBC 3.51 Driver};CharSet=gbk;" + "Server=" + dbServer + ";Port=" + dbPort + ";Database=" + dbName
                                        + ";uid=" + userId + ";pwd=" + pwd;
                        break;
                }
                // con is replaced before Open. After a failed Open, the Connection property holds
                // this unopened object rather than an earlier one.
                con = new OdbcConnection(strDSN);
                con.Open();
                return true;
            }
            catch (Exception ex)
            {
                strError = ex.Message;
                return false;
            }
            finally
            {
                // Runs after the return value is fixed, so an opened connection is closed again
                // before the caller sees it. The object stays in con, where the caller can reopen
                // it.
                if (con != null && con.State == ConnectionState.Open)
                    con.Close();
            }
        }

        /// <summary>
        /// Reverses EnCode one character at a time by subtracting 3 from each char code, so "d"
        /// becomes "a". An empty input gives an empty result. Codes below 3 wrap around in the
        /// unchecked char cast.
        /// </summary>
        private string DeCode(string password)
        {
            string tmp = "";

            int n = password.Length;
            for (int i = 0; i < n; i++)
            {
                char ch = password[i];
                ch = (char)(ch - 3);
                tmp += ch;
            }
            return tmp;
        }

        /// <summary>
        /// Inverse of DeCode: adds 3 to each char code, so DeCode(EnCode(s)) gives back s for
        /// characters away from the top of the char range.
        /// </summary>
        private string EnCode(string password)
        {
            string tmp = "";

            int n = password.Length;
            for (int i = 0; i < n; i++)
            {
                char ch = password[i];
                ch = (char)(ch + 3);
                tmp += ch;
            }
            return tmp;
        }

        private string strError = "";
        private OdbcConnection con = null;
    }
}
