/*
 * Wraps one OleDbConnection, built from the string given to the constructor. Almost every helper
 * opens it, runs one command and closes it in finally. Two groups of methods leave it open. The
 * reader methods return with it open, and CreateTransaction opens it until CommitTransaction or
 * RollbackTransaction closes it. Because the connection is shared and Open throws on an
 * already-open connection, calls on one instance must not overlap. Parameters are cast to
 * OleDbParameter, so any other IDataParameter type throws InvalidCastException.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace OffLineUpdate
{
	public class ExecuteSql
	{
		/// <summary>
		/// Shared by every method. Whether it is open is the only state that tells one call from
		/// the next.
		/// </summary>
		protected OleDbConnection objConn;

		public ExecuteSql(String newStrConn)
		{
			objConn = new OleDbConnection(newStrConn);
		}

		#region "protected method"

		/// <summary>
		/// Returns with the connection still open, because the reader needs it to fetch rows. The
		/// caller must close the reader and the connection before making the next call on this
		/// instance. A failed query hands back no reader, so the connection is closed here.
		/// </summary>
		protected OleDbDataReader RunOleDbDataReader(string strSql)
		{
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			objConn.Open();
			try
			{
				OleDbDataReader returnDataReader = myCmd.ExecuteReader();
				return returnDataReader;
			}
			catch
			{
				objConn.Close();
				throw;
			}
		}

		/// <summary>
		/// Parameters are added in array order. OLE DB text commands bind ? placeholders by
		/// position, not by name.
		/// </summary>
		protected OleDbDataReader RunOleDbDataReader(string strSql, IDataParameter[] parameters)
		{
			OleDbDataReader returnDataReader = null;
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			objConn.Open();

			OleDbParameter parameter;
			try
			{
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myCmd.Parameters.Add(parameter);
				}
				returnDataReader = myCmd.ExecuteReader();
				return returnDataReader;
			}
			catch
			{
				objConn.Close();
				throw;
			}
		}


		/// <summary>
		/// run sql statement with params
		/// </summary>
		/// <param name="strSql">sql statement</param>
		/// <param name="parameters">params</param>
		/// <returns>if success ,return value>0</returns>
		protected int RunSql(string strSql, IDataParameter[] parameters)
		{
			int count = -1;
			// Open comes before try, so a failed Open skips the finally and leaves nothing to
			// close.
			objConn.Open();
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);

			try
			{
				OleDbParameter parameter;
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myCmd.Parameters.Add(parameter);
				}

				// Errors propagate, so -1 is never returned from a failed call. The result is the
				// count reported by ExecuteNonQuery, which can be 0 when no rows match.
				count = myCmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				throw exp;
			}
			finally
			{
				objConn.Close();
			}
			return count;
		}

		/// <summary>
		/// run sql statement
		/// </summary>
		/// <param name="strSql">sql statement</param>
		/// <returns>if success ,return value>0</returns>
		protected int RunSql(string strSql)
		{
			int count = -1;
			objConn.Open();
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			try
			{
				count = myCmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				throw exp;
			}
			finally
			{
				objConn.Close();
			}
			return count;
		}
		/// <summary>
		/// run sql statement with params and return current Identity id
		/// </summary>
		/// <param name="strSql">sql statement</param>
		/// <param name="parameters">params</param>
		/// <returns>if success ,return Identity id</returns>
		protected int InsertSql(string strSql, IDataParameter[] parameters)
		{
			int returnValue = -1;
			objConn.Open();

			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			try
			{
				OleDbParameter parameter;
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myCmd.Parameters.Add(parameter);
				}
				myCmd.ExecuteNonQuery();

				// This reuses the same command on the still-open connection. @@IDENTITY reports
				// the last autonumber this connection generated, so it must run before the
				// connection closes.
				myCmd.CommandText = "SELECT @@IDENTITY";
				// This is an unboxing cast, so the scalar must be a boxed Int32. DBNull or any
				// other type throws InvalidCastException.
				returnValue = (int)myCmd.ExecuteScalar();
			}
			catch (Exception exp)
			{
				throw exp;
			}
			finally
			{
				objConn.Close();
			}
			return returnValue;
		}

		/// <summary>
		/// run sql
		/// </summary>
		/// <param name="strSql">sql statement</param>
		/// <returns>the scalar result of the statement</returns>
		protected int RunSqlExcuteScalar(string strSql)
		{
			int returnValue = -1;
			objConn.Open();
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			try
			{
				// A query that returns no row gives null, and unboxing null throws
				// NullReferenceException.
				returnValue = (int)myCmd.ExecuteScalar();
			}
			catch (Exception exp)
			{
				throw exp;
			}
			finally
			{
				objConn.Close();
			}
			return returnValue;
		}

		protected int RunSqlExecuteScalar(string strSql, IDataParameter[] parameters)
		{
			int returnCount = -1;
			objConn.Open();
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			try
			{
				OleDbParameter parameter;
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myCmd.Parameters.Add(parameter);
				}

				// The same unboxing rule as RunSqlExcuteScalar applies: the first column of the
				// first row must be an Int32.
				returnCount = (int)myCmd.ExecuteScalar();
			}
			catch (Exception exp)
			{
				throw exp;
			}
			finally
			{
				objConn.Close();
			}
			return returnCount;
		}

		#endregion

		/// <summary>
		/// 创建事务句柄
		/// </summary>
		/// <returns>OleDbTransaction</returns>
		public OleDbTransaction CreateTransaction()
		{
			// Requires the connection to be closed on entry. It is left open so that the commands
			// run with RunTransactionSQL can use it.
			try
			{
				objConn.Open();
				return objConn.BeginTransaction();
			}
			catch (Exception exp)
			{
				throw exp;
			}
		}
		/// <summary>
		/// 提交事务
		/// </summary>
		public void CommitTransaction(OleDbTransaction trans)
		{
			// With a null transaction it returns without closing the connection.
			if (trans == null) { return; }
			trans.Commit();
			objConn.Close();
		}
		/// <summary>
		/// 事务回滚
		/// </summary>
		public void RollbackTransaction(OleDbTransaction trans)
		{
			// Closing after rollback returns the instance to the closed state the other helpers
			// expect.
			if (trans == null) { return; }
			trans.Rollback();
			objConn.Close();
		}
		/// <summary>
		/// 执行事务
		/// </summary>
		public int RunTransactionSQL(string strSql, IDataParameter[] parameters, OleDbTransaction trans)
		{
			// Neither opens nor closes the connection. Setting Transaction is needed because OLE
			// DB refuses to run commands on a connection with a pending local transaction unless
			// they are enlisted. On an error the connection stays open, and the caller must roll
			// back.
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			int count = -1;
			try
			{
				myCmd.Transaction = trans;
				OleDbParameter parameter;
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myCmd.Parameters.Add(parameter);
				}

				count = myCmd.ExecuteNonQuery();

			}
			catch (Exception exp)
			{
				throw exp;
			}
			finally
			{
			}
			return count;
		}
		/// <summary>
		/// 执行事务
		/// </summary>
		public int InsertransactionSql(string strSql, IDataParameter[] parameters, OleDbTransaction trans)
		{
			// Same contract as RunTransactionSQL. It also reads @@IDENTITY inside the transaction
			// on the same connection, with the same Int32 unboxing rule.
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			int returnValue = -1;
			try
			{
				myCmd.Transaction = trans;
				OleDbParameter parameter;
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myCmd.Parameters.Add(parameter);
				}
				myCmd.ExecuteNonQuery();

				myCmd.CommandText = "SELECT @@IDENTITY";

				returnValue = (int)myCmd.ExecuteScalar();

			}
			catch (Exception exp)
			{
				throw exp;
			}
			finally
			{
			}
			return returnValue;
		}


		#region with dataset

		/// <summary>
		/// The adapter leaves the connection as it found it, so the explicit Open is matched by the
		/// Close in finally.
		/// </summary>
		protected DataSet RunSql(string strSql, string tableName)
		{
			DataSet returnDataSet = new DataSet();
			objConn.Open();
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			OleDbDataAdapter myCommand = new OleDbDataAdapter(myCmd);
			try
			{
				myCommand.Fill(returnDataSet, tableName);
			}
			finally
			{
				objConn.Close();
			}
			return returnDataSet;
		}

		protected DataSet RunSql(string strSql, string tableName, IDataParameter[] parameters)
		{
			DataSet returnDataSet = new DataSet();
			objConn.Open();
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			OleDbParameter parameter;

			try
			{
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myCmd.Parameters.Add(parameter);
				}

				OleDbDataAdapter myCommand = new OleDbDataAdapter(myCmd);
				myCommand.Fill(returnDataSet, tableName);
				myCommand.Dispose();
			}
			finally
			{
				objConn.Close();
			}
			return returnDataSet;
		}


		protected DataSet RunSql(string strSql, string tableName, int pageSize, int currentPageIndex)
		{
			DataSet returnDataSet = new DataSet();
			objConn.Open();
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			OleDbDataAdapter myCommand = new OleDbDataAdapter(myCmd);
			try
			{
				// currentPageIndex is 1-based. With pageSize 20 and page 3, it skips 40 rows and
				// takes 20. Page 0 gives a negative start, which Fill rejects with
				// ArgumentException. The adapter still reads the skipped rows and discards them.
				myCommand.Fill(returnDataSet, (pageSize * (currentPageIndex - 1)), pageSize, tableName);
			}
			finally
			{
				objConn.Close();
			}
			return returnDataSet;
		}

		protected DataSet RunSql(string strSql, string tableName, IDataParameter[] paramesters, int pageSize, int currentPageIndex)
		{
			DataSet returnDataSet = new DataSet();
			objConn.Open();
			OleDbCommand myCmd = new OleDbCommand(strSql, objConn);
			OleDbParameter parameter;
			try
			{
				foreach (IDataParameter d_parameter in paramesters)
				{
					parameter = (OleDbParameter)d_parameter;
					myCmd.Parameters.Add(parameter);
				}
				OleDbDataAdapter myCommand = new OleDbDataAdapter(myCmd);
				// Uses the same 1-based paging as the unparameterized overload, with the
				// parameters bound first.
				myCommand.Fill(returnDataSet, (pageSize * (currentPageIndex - 1)), pageSize, tableName);
				myCommand.Dispose();
			}
			finally
			{
				objConn.Close();
			}
			return returnDataSet;
		}

		#endregion

		#region store procedure method

		/// <summary>
		/// CommandType.StoredProcedure makes storeName the name of a stored query rather than SQL
		/// text. As with RunOleDbDataReader, the connection stays open for the reader, and the
		/// caller must close it.
		/// </summary>
		protected OleDbDataReader RunDataReader(string storeName)
		{
			objConn.Open();
			OleDbCommand myComm = new OleDbCommand(storeName, objConn);
			myComm.CommandType = CommandType.StoredProcedure;
			try
			{
				OleDbDataReader myReader = myComm.ExecuteReader();
				return myReader;
			}
			catch
			{
				objConn.Close();
				throw;
			}
		}

		protected OleDbDataReader RunDataReader(string storeName, IDataParameter[] parameters)
		{
			objConn.Open();
			OleDbCommand myComm = new OleDbCommand(storeName, objConn);
			myComm.CommandType = CommandType.StoredProcedure;
			OleDbParameter parameter;
			try
			{
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myComm.Parameters.Add(parameter);
				}
				OleDbDataReader myReader = myComm.ExecuteReader();
				return myReader;
			}
			catch
			{
				objConn.Close();
				throw;
			}
		}

		/// <summary>
		/// Has no catch. Exceptions propagate after finally has closed the connection.
		/// </summary>
		protected int Run(string storeName)
		{
			int count = -1;
			objConn.Open();
			OleDbCommand myComm = new OleDbCommand(storeName, objConn);
			myComm.CommandType = CommandType.StoredProcedure;
			try
			{
				count = myComm.ExecuteNonQuery();
			}
			finally
			{
				objConn.Close();
			}
			return count;
		}

		protected int Run(string storeName, IDataParameter[] parameters)
		{
			int count = -1;
			objConn.Open();
			OleDbCommand myComm = new OleDbCommand(storeName, objConn);
			myComm.CommandType = CommandType.StoredProcedure;
			OleDbParameter parameter;
			try
			{
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myComm.Parameters.Add(parameter);
				}

				count = myComm.ExecuteNonQuery();
			}
			finally
			{
				objConn.Close();
			}
			return count;
		}

		protected int RunExecuteScalar(string storeName)
		{
			int count = -1;
			objConn.Open();
			OleDbCommand myComm = new OleDbCommand(storeName, objConn);
			myComm.CommandType = CommandType.StoredProcedure;
			try
			{
				// Unboxing requires the procedure's scalar to be a non-null Int32.
				count = (int)myComm.ExecuteScalar();
			}
			finally
			{
				objConn.Close();
			}
			return count;
		}

		protected int RunExecuteScalar(string storeName, IDataParameter[] parameters)
		{
			int count = -1;
			objConn.Open();
			OleDbCommand myComm = new OleDbCommand(storeName, objConn);
			myComm.CommandType = CommandType.StoredProcedure;
			OleDbParameter parameter;
			try
			{
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myComm.Parameters.Add(parameter);
				}

				count = (int)myComm.ExecuteScalar();
			}
			finally
			{
				objConn.Close();
			}
			return count;
		}

		/// <summary>
		/// Fills one table, named tableName, in a new DataSet from the procedure's result.
		/// </summary>
		protected DataSet Run(string storeName, string tableName)
		{
			DataSet myDataSet = new DataSet();
			objConn.Open();
			OleDbCommand myComm = new OleDbCommand(storeName, objConn);
			myComm.CommandType = CommandType.StoredProcedure;
			OleDbDataAdapter myCommand = new OleDbDataAdapter(myComm);
			try
			{
				myCommand.Fill(myDataSet, tableName);
			}
			finally
			{
				objConn.Close();
			}
			return myDataSet;
		}

		/// <summary>
		/// The parameterized version of the DataSet overload: parameters are added in array order,
		/// and the connection is closed in finally.
		/// </summary>
		protected DataSet Run(string storeName, string tableName, IDataParameter[] parameters)
		{
			DataSet myDataSet = new DataSet();
			objConn.Open();
			OleDbCommand myComm = new OleDbCommand(storeName, objConn);
			myComm.CommandType = CommandType.StoredProcedure;
			OleDbParameter parameter;
			try
			{
				foreach (IDataParameter d_parameter in parameters)
				{
					parameter = (OleDbParameter)d_parameter;
					myComm.Parameters.Add(parameter);
				}
				OleDbDataAdapter myCommand = new OleDbDataAdapter(myComm);
				myCommand.Fill(myDataSet, tableName);
			}
			finally
			{
				objConn.Close();
			}
			return myDataSet;
		}

		#endregion

	}
}
