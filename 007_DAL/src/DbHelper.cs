using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace DAL
{
    /// <summary>
    /// 客户端数据库的连接与命令：每次调用打开一个连接，参数按顺序绑定到 ?
    /// </summary>
    internal static class DbHelper
    {
        /// <summary>
        /// 客户端数据库（注册表中 Data 指向的 cpms.mdb）的连接字符串
        /// </summary>
        private static string ConnectionString
        {
            get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ACCESSDB.GetAcessPath() + ";Jet OleDb:DataBase Password=''"; }
        }

        private static OleDbCommand Command(OleDbConnection conn, string sql, object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            foreach (object v in values)
                cmd.Parameters.Add(new OleDbParameter("?", v is Enum ? Convert.ToInt32(v) : (v ?? DBNull.Value)));
            return cmd;
        }

        /// <summary>执行增删改，返回影响的行数</summary>
        public static int Execute(string sql, params object[] values)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                conn.Open();
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }

        /// <summary>执行插入，返回自动编号</summary>
        public static int Insert(string sql, params object[] values)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                conn.Open();
                OleDbCommand cmd = Command(conn, sql, values);
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@IDENTITY";
                return (int)cmd.ExecuteScalar();
            }
        }

        /// <summary>返回第一行第一列（计数）</summary>
        public static int Count(string sql, params object[] values)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                conn.Open();
                return Convert.ToInt32(Command(conn, sql, values).ExecuteScalar());
            }
        }

        /// <summary>查询到 DataSet（表名 tableName）</summary>
        public static DataSet Query(string tableName, string sql, params object[] values)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                conn.Open();
                DataSet ds = new DataSet();
                new OleDbDataAdapter(Command(conn, sql, values)).Fill(ds, tableName);
                return ds;
            }
        }

        /// <summary>查询并把每一行转换为实体</summary>
        public static List<T> List<T>(Func<DataRow, T> map, string sql, params object[] values)
        {
            List<T> list = new List<T>();
            foreach (DataRow row in Query("T", sql, values).Tables[0].Rows) list.Add(map(row));
            return list;
        }

        /// <summary>查询第一行，没有时返回 null</summary>
        public static T First<T>(Func<DataRow, T> map, string sql, params object[] values) where T : class
        {
            List<T> list = List(map, sql, values);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>“?,?,?”：IN 子句中的参数位置</summary>
        public static string Marks(int count)
        {
            return count == 0 ? "NULL" : string.Join(",", Enumerable.Repeat("?", count));
        }

        public static string Text(object v) { return v == DBNull.Value ? null : Convert.ToString(v); }
        public static int Int(object v) { return v == DBNull.Value ? 0 : Convert.ToInt32(v); }
        public static Guid Guid(object v) { return v == DBNull.Value ? System.Guid.Empty : (Guid)v; }
        public static DateTime Date(object v) { return v == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(v); }
    }
}
