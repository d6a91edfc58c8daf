/*
 * Wraps one OLE DB connection, built from the string given to the constructor, and runs SQL text
 * or stored procedures through it, returning a row count, a single integer, a data reader or a
 * filled DataSet. Every method builds its command on the same objConn, and most of them open it,
 * run one command and close it in finally, so calls on one instance must come one after another.
 * The reader methods leave the connection open for the reader. CreateTransaction also leaves it
 * open, and RunTransactionSQL and InsertransactionSql run on it until CommitTransaction or
 * RollbackTransaction closes it. Parameters are attached to each new command in the order of the
 * array passed in.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace updateDataBase
{
    /// <summary>
    /// Most members are protected, so queries are reached through derived classes; only the
    /// constructor and the transaction methods are public.
    /// </summary>
    public class ExecuteSql
    {
        /// <summary>
        /// Shared by every method. OleDbConnection.Open throws if the connection is already open,
        /// so an open reader or transaction blocks every other Open-calling method on this instance
        /// until it is closed.
        /// </summary>
        protected OleDbConnection objConn;

        public ExecuteSql(string newStrConn)
        {
            // Only builds the connection object; nothing is opened until a method runs.
            objConn = new OleDbConnection(newStrConn);
        }

        #region ExecuteSql过程

        /// <summary>
        /// ExecuteSql过程之-执行查询，返回OleDbDataReader
        /// </summary>
        /// <param name="strSql">String</param>
        /// <returns>OleDbDataReader</returns>
        protected OleDbDataReader RunOleDbDataReader(string strSql)
        {
            // The connection is left open because the reader still needs it. The caller must close
            // the reader and the connection before this object is used again; a failed query
            // hands back no reader, so the connection is closed here.
            OleDbCommand cmd = new OleDbCommand(strSql, objConn);
            objConn.Open();
            try
            {
                OleDbDataReader dr = cmd.ExecuteReader();
                return dr;
            }
            catch
            {
                objConn.Close();
                throw;
            }
        }

        /// <summary>
        /// ExecuteSql过程之-执行有参数的查询，返回OleDbDataReader
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="parameters">查询参数</param>
        /// <returns>OleDbDataReader</returns>
        protected OleDbDataReader RunOleDbDataReader(string strSql, params IDataParameter[] parameters)
        {
            OleDbDataReader objReader = null;
            OleDbCommand cmd = new OleDbCommand(strSql, objConn);

            objConn.Open();
            try
            {
                // foreach casts each IDataParameter to OleDbParameter, so a parameter from another
                // provider throws InvalidCastException. OLE DB binds text-command parameters by
                // position to the ? markers, so the array order must match the SQL.
                foreach (OleDbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                // On success the connection stays open for the returned reader, as in the overload
                // above.
                objReader = cmd.ExecuteReader();
                return objReader;
            }
            catch
            {
                objConn.Close();
                throw;
            }
        }

        /// <summary>
        /// ExecuteSql过程之-执行SQL语句，实行增、删、改（数据库中数据的更新）
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        protected int RunSql(string strSql, params IDataParameter[] parameters)
        {
            // The -1 is not returned on failure, because exceptions propagate; the result always
            // comes from ExecuteNonQuery.
            int num = -1;
            // Opened before the try, so if Open itself throws, finally does not run and there is
            // nothing to close.
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(strSql, objConn);
            try
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                // ExecuteNonQuery gives the number of affected rows for INSERT, UPDATE and DELETE,
                // and -1 for other statements.
                num = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closing in finally puts the shared connection back in the closed state even on
                // error, so the next call can open it.
                objConn.Close();
            }

            return num;
        }

        /// <summary>
        /// ExecuteSql过程之－执行SQL语句，实行增、删、改（数据库中数据的更新）
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>影响栏位数</returns>
        protected int RunSql(string strSql)
        {
            int num = -1;
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(strSql, objConn);
            try
            {
                // Same contract as the parameterized overload: an affected row count, or -1 for
                // statements other than INSERT, UPDATE or DELETE.
                num = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConn.Close();
            }
            return num;
        }

        /// <summary>
        /// ExecuteSql过程之-执行SQL语句返回插入的ID（执行插入动作）
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        protected int InsertSql(string strSql, params IDataParameter[] parameters)
        {
            int num = -1;
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(strSql, objConn);
            try
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                // The insert's row count is discarded; only the identity value below is returned.
                cmd.ExecuteNonQuery();
                // The follow-up query reuses the same command, so it runs on the connection that
                // did the insert; Jet reports @@IDENTITY per connection.
                cmd.CommandText = "SELECT @@IDENTITY";
                // Unboxing with (int) needs the scalar to be a boxed Int32; a null, a DBNull or a
                // boxed value of another numeric type throws.
                num = (int)cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConn.Close();
            }
            return num;
        }

        /// <summary>
        /// ExecuteSql过程之-执行SQL语句，返回结果集中的第一行第一列的整数
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        protected int RunSqlExcuteScalar(string strSql)
        {
            int num = -1;
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(strSql, objConn);
            try
            {
                // ExecuteScalar returns the first column of the first row and null when there are
                // no rows, so the query must yield at least one row whose first value is an Int32,
                // or the cast throws.
                num = (int)cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConn.Close();
            }
            return num;
        }

        /// <summary>
        /// ExecuteSql过程之－执行SQL语句，返回结果集中的第一行第一列的整数
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="parameters">参数列表</param>
        protected int RunSqlExecuteScalar(string strSql, params IDataParameter[] parameters)
        {
            int num = -1;
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(strSql, objConn);
            try
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                // Same as RunSqlExcuteScalar, with parameters bound by position first.
                num = (int)cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConn.Close();
            }
            return num;
        }
        #endregion

        #region 事务性的操作

        /// <summary>
        /// 创建一个数据库事务
        /// </summary>
        /// <returns></returns>
        public OleDbTransaction CreateTransaction()
        {
            try
            {
                // The connection stays open after this returns and is closed only by
                // CommitTransaction or RollbackTransaction.
                objConn.Open();
                return objConn.BeginTransaction();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 提交数据库事务
        /// </summary>
        /// <param name="trans"></param>
        public void CommitTransaction(OleDbTransaction trans)
        {
            // A null transaction returns at once and leaves the connection as it is, still open if
            // a transaction was started.
            if (trans == null) return;
            trans.Commit();
            // Closing here ends the open state that CreateTransaction began.
            objConn.Close();
        }

        /// <summary>
        /// 执行回滚
        /// </summary>
        /// <param name="trans"></param>
        public void RollbackTransaction(OleDbTransaction trans)
        {
            // As with commit, null returns without closing.
            if (trans == null) return;
            trans.Rollback();
            objConn.Close();
        }

        /// <summary>
        /// 事务处理中执行的sql语句
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="parameters"></param>
        /// <param name="trans"></param>
        public int RunTransactionSQL(string strSql, IDataParameter[] parameters, OleDbTransaction trans)
        {
            int num = -1;
            // Neither opens nor closes: the connection must already be open from CreateTransaction
            // on this same instance.
            OleDbCommand cmd = new OleDbCommand(strSql, objConn);
            try
            {
                // OLE DB will not execute a command on a connection with a pending local
                // transaction unless the command is enlisted in it, so this assignment is
                // required.
                cmd.Transaction = trans;
                // parameters is not a params array, so callers must pass an array, possibly empty;
                // null makes the foreach throw.
                foreach (OleDbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                // A failing statement throws instead of returning -1; -1 comes back only for
                // statements other than INSERT, UPDATE or DELETE.
                num = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }

            return num;
        }

        /// <summary>
        /// 事务中执行的insert语句返回插入的主键ID
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="parameters"></param>
        /// <param name="trans"></param>
        /// <returns>返回插入的主键ID</returns>
        public int InsertransactionSql(string strSql, IDataParameter[] parameters, OleDbTransaction trans)
        {
            int num = -1;
            // Works like InsertSql but inside the caller's transaction, and leaves the connection
            // open.
            OleDbCommand cmd = new OleDbCommand(strSql, objConn);
            try
            {
                cmd.Transaction = trans;
                foreach (OleDbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@IDENTITY";
                // Both commands share the connection and transaction, so @@IDENTITY sees the
                // insert just made; the same Int32 cast rule as InsertSql applies.
                num = (int)cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
            return num;
        }
        #endregion

        #region 数据填充

        /// <summary>
        /// 数据填充过程之－返回DataSet
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        protected DataSet RunSql(string strSql, string tableName)
        {
            DataSet objectDataSet = new DataSet();
            objConn.Open();
            OleDbCommand objectCommand = new OleDbCommand(strSql, objConn);
            OleDbDataAdapter objectDataAdapter = new OleDbDataAdapter(objectCommand);
            // Fill would open a closed connection by itself. Here it is opened beforehand, so it
            // must be closed explicitly, also when Fill throws.
            try
            {
                // Rows go into a table named tableName inside the new DataSet, which stays usable
                // after the connection closes.
                objectDataAdapter.Fill(objectDataSet, tableName);
            }
            finally
            {
                objConn.Close();
            }
            return objectDataSet;
            
        }

        /// <summary>
        /// 数据填充过程之－返回DataSet
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="tableName">表名</param>
        /// <param name="parameters">sql参数</param>
        protected DataSet RunSql(string strSql, string tableName, params IDataParameter[] parameters)
        {
            DataSet objectDataSet = new DataSet();
            objConn.Open();
            OleDbCommand objectCommand = new OleDbCommand(strSql, objConn);
            try
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    objectCommand.Parameters.Add(parameter);
                }
                OleDbDataAdapter objectDataAdapter = new OleDbDataAdapter(objectCommand);
                objectDataAdapter.Fill(objectDataSet, tableName);
                // Dispose runs only when Fill succeeds; the finally still closes the connection
                // when Fill throws.
                objectDataAdapter.Dispose();
            }
            finally
            {
                objConn.Close();
            }
            return objectDataSet;
        }

        /// <summary>
        /// 数据填充过程之－返回DataSet
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="tableName">表名</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="currentPageIndex">当前页</param>
        /// <returns></returns>
        protected DataSet RunSql(string strSql, string tableName, int pageSize, int currentPageIndex)
        {
            DataSet objectDataSet = new DataSet();
            objConn.Open();
            OleDbCommand objectCommand = new OleDbCommand(strSql, objConn);
            OleDbDataAdapter objectDataAdapter = new OleDbDataAdapter(objectCommand);
            try
            {
                // The start row counts from zero and currentPageIndex from one. For example,
                // pageSize 20 and page 3 give start 40 and rows 41 to 60. Page 0 or below makes
                // the start negative, and Fill throws ArgumentException. pageSize 0 gives start 0
                // and maxRecords 0, which Fill treats as all rows. A page past the end yields an
                // empty table.
                objectDataAdapter.Fill(objectDataSet, pageSize * (currentPageIndex - 1), pageSize, tableName);
            }
            finally
            {
                objConn.Close();
            }
            return objectDataSet;
        }

        /// <summary>
        /// 数据填充之过程之－返回DataSet
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="tableName">表名</param>
        /// <param name="paramesters">sql参数</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="currentPageIndex">当前页索引</param>
        protected DataSet RunSql(string strSql, string tableName,IDataParameter[] paramesters ,int pageSize, int currentPageIndex)
        {
            DataSet objectDataSet = new DataSet();
            objConn.Open();
            OleDbCommand objectCommand = new OleDbCommand(strSql, objConn);
            try
            {
                foreach (OleDbParameter parameter in paramesters)
                {
                    objectCommand.Parameters.Add(parameter);
                }
                OleDbDataAdapter objectDataAdapter = new OleDbDataAdapter(objectCommand);
                // Same paging arithmetic as the overload above, with parameters bound by position
                // before the fill.
                objectDataAdapter.Fill(objectDataSet, pageSize * (currentPageIndex - 1), pageSize, tableName);
                objectDataAdapter.Dispose();
            }
            finally
            {
                objConn.Close();
            }
            return objectDataSet;
        }

        #endregion


        #region 执行存储过程

        /// <summary>
        /// 执行存储过程－返回数据集
        /// </summary>
        /// <param name="storeName">存储过程名称</param>
        /// <returns></returns>
        protected OleDbDataReader RunDataReader(string storeName)
        {
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(storeName, objConn);
            // StoredProcedure makes storeName the name of the procedure to call rather than SQL
            // text.
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                // On success the connection stays open for the returned reader; the caller must
                // close both before this instance runs another command.
                OleDbDataReader objReader = cmd.ExecuteReader();
                return objReader;
            }
            catch
            {
                objConn.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行存储过程－返回数据集
        /// </summary>
        /// <param name="storeName">存储过程名称</param>
        /// <param name="parameters">参数列表</param>
        /// <returns></returns>
        protected OleDbDataReader RunDataReader(string storeName, params IDataParameter[] parameters)
        {
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(storeName, objConn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                OleDbDataReader objReader = cmd.ExecuteReader();
                return objReader;
            }
            catch
            {
                objConn.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <returns></returns>
        protected int Run(string storeName)
        {
            int num = -1;
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(storeName, objConn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                // There is no catch: exceptions propagate unchanged while finally still closes the
                // connection.
                num = cmd.ExecuteNonQuery();
            }
            finally
            {
                objConn.Close();
            }
            return num;
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="storeName">存储过程名称</param>
        /// <param name="parameters">参数列表</param>
        /// <returns></returns>
        protected int Run(string storeName, params IDataParameter[] parameters)
        {
            int num = -1;
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(storeName, objConn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                num = cmd.ExecuteNonQuery();
            }
            finally
            {
                objConn.Close();
            }
            return num;
        }

        /// <summary>
        /// 执行存储过程－返回第一行第一列的整数值
        /// </summary>
        /// <returns></returns>
        protected int RunExecuteScalar(string storeName)
        {
            int num = -1;
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(storeName, objConn);
            cmd.CommandType = CommandType.StoredProcedure;
            // If the cast or the execution throws, the connection is still closed, so later calls
            // on this object can open it.
            try
            {
                num = (int)cmd.ExecuteScalar();
            }
            finally
            {
                objConn.Close();
            }
            return num;
        }

        /// <summary>
        /// 执行存储过程－返回第一行第一列的整数值
        /// </summary>
        /// <param name="storeName">存储过程名称</param>
        /// <param name="parameters">参数列表</param>
        /// <returns></returns>
        protected int RunExecuteScalar(string storeName, params IDataParameter[] parameters)
        {
            int num = -1;
            objConn.Open();
            OleDbCommand cmd = new OleDbCommand(storeName, objConn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                // Same Int32 cast rule as RunSqlExcuteScalar: no rows or a non-Int32 first value
                // throws.
                num = (int)cmd.ExecuteScalar();
            }
            finally
            {
                objConn.Close();
            }
            return num;
        }

        /// <summary>
        /// 执行存储过程－返回数据集
        /// </summary>
        /// <param name="storeName">存储过程名称</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        protected DataSet Run(string storeName, string tableName)
        {
            DataSet objectDataSet = new DataSet();
            objConn.Open();
            OleDbCommand objectCommand = new OleDbCommand(storeName, objConn);
            objectCommand.CommandType = CommandType.StoredProcedure;
            OleDbDataAdapter objectDataAdapter = new OleDbDataAdapter(objectCommand);
            try
            {
                // The procedure's result set becomes the table named tableName in the returned
                // DataSet.
                objectDataAdapter.Fill(objectDataSet, tableName);
            }
            finally
            {
                objConn.Close();
            }
            return objectDataSet;
        }

        /// <summary>
        /// 执行存储过程－返回数据集
        /// </summary>
        /// <param name="storeName">存储过程名称</param>
        /// <param name="tableName">表名</param>
        /// <param name="parameters">IDataParameter参数</param>
        /// <returns></returns>
        protected DataSet Run(string storeName, string tableName, params IDataParameter[] parameters)
        {
            DataSet objectDataSet = new DataSet();
            objConn.Open();
            OleDbCommand objectCommand = new OleDbCommand(storeName, objConn);
            objectCommand.CommandType = CommandType.StoredProcedure;
            try
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    objectCommand.Parameters.Add(parameter);
                }
                OleDbDataAdapter objectDataAdapter = new OleDbDataAdapter(objectCommand);
                // The connection is closed by finally whether or not Fill succeeds.
                objectDataAdapter.Fill(objectDataSet, tableName);
            }
            finally
            {
                objConn.Close();
            }
            return objectDataSet;
        }
        #endregion
    }
}
