// 替身 / STAND-IN: this file stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0,
// Access .mdb files), which does not exist outside Windows. It is compiled into each project
// that uses OleDb and takes the place of System.Data's OleDb types. The work is handed on to
// Mono.Data.Sqlite over the file that "Data Source" names: under this stand-in an .mdb file is
// an SQLite file. Only the members that the code calls are here.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 数据库连接：Data Source 指向的 .mdb 文件（SQLite 格式）
    /// </summary>
    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString = "";
        internal SqliteConnection Inner;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { this.connectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? ""; }
        }

        /// <summary>
        /// 连接字符串中的 Data Source；Provider 只被接受，不起作用
        /// </summary>
        public override string DataSource { get { return Part("Data Source"); } }

        private string Part(string name)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim();
            }
            return "";
        }

        public override string Database { get { return ""; } }
        public override string ServerVersion { get { return "04.00.0000"; } }
        public override ConnectionState State { get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; } }

        public override void Open()
        {
            if (Inner != null) throw new InvalidOperationException("连接已经打开。");
            string path = Jet.MapPath(DataSource);
            // Jet 不会新建数据库文件：文件不存在就报错
            if (path == "" || !File.Exists(path))
                throw new OleDbException("找不到文件 '" + DataSource + "'。", null);
            SqliteConnection conn = new SqliteConnection("Data Source=" + path + ";Version=3");
            conn.Open();
            // 设了密码的数据库只接受 Jet OleDb:DataBase Password 相同的连接；没有密码的数据库接受任何连接
            string password = Jet.Password(conn);
            if (password != "" && password != Part("Jet OleDb:DataBase Password").Trim('\'', '"'))
            {
                conn.Close();
                throw new OleDbException("不是有效的密码。", null);
            }
            Inner = conn;
        }

        public override void Close()
        {
            if (Inner == null) return;
            Inner.Close();
            Inner = null;
        }

        public new OleDbTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            if (Inner == null) throw new InvalidOperationException("BeginTransaction 要求连接已打开。");
            return new OleDbTransaction(this, Inner.BeginTransaction());
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand() { return new OleDbCommand("", this); }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// 事务：提交或回滚同一连接上的全部语句
    /// </summary>
    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection connection;
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public new OleDbConnection Connection { get { return connection; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    /// <summary>
    /// Jet 的错误（中文提示）
    /// </summary>
    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Jet SQL 到 SQLite 的转换与 Jet 的值类型
    /// </summary>
    internal static class Jet
    {
        /// <summary>
        /// Windows 路径在这里用 / 分隔（与 Mono 对文件路径的映射相同）
        /// </summary>
        internal static string MapPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        /// <summary>
        /// 数据库密码（ALTER DATABASE PASSWORD 存在 MSysPassword 表中），没有则为 ""
        /// </summary>
        internal static string Password(SqliteConnection conn)
        {
            using (SqliteCommand cmd = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE name = 'MSysPassword'", conn))
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0) return "";
            using (SqliteCommand cmd = new SqliteCommand("SELECT PASSWORD FROM MSysPassword", conn))
                return cmd.ExecuteScalar() as string ?? "";
        }

        /// <summary>
        /// Jet 的自动编号与 @@IDENTITY
        /// </summary>
        internal static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\bSELECT\s+@@IDENTITY\b", "SELECT last_insert_rowid()", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\b(COUNTER|AUTOINCREMENT)\b(\s*\(\s*\d+\s*,\s*\d+\s*\))?(\s+PRIMARY\s+KEY)?",
                "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Jet 没有 64 位整数：整数一律以 Int32 返回
        /// </summary>
        internal static object Value(object value)
        {
            if (value is long)
            {
                long l = (long)value;
                if (l >= int.MinValue && l <= int.MaxValue) return (int)l;
            }
            return value;
        }

        internal static Type FieldType(Type type)
        {
            return type == typeof(long) ? typeof(int) : type;
        }

        /// <summary>
        /// 把 SQLite 的错误换成 Jet 的中文提示；“已经存在”的对象由 OffLineUpdate 据此跳过
        /// </summary>
        internal static Exception Error(Exception ex)
        {
            string msg = ex.Message;
            Match m = Regex.Match(msg, @"(table|index)\s+""?\[?([^\s""\]]+)\]?""?\s+already exists", RegexOptions.IgnoreCase);
            if (m.Success)
                return new OleDbException((m.Groups[1].Value.ToLower() == "table" ? "表 '" : "索引 '") + m.Groups[2].Value + "' 已经存在。", ex);
            m = Regex.Match(msg, @"duplicate column name:\s*(\S+)", RegexOptions.IgnoreCase);
            if (m.Success)
                return new OleDbException("字段 '" + m.Groups[1].Value + "' 已经存在于表中。", ex);
            return new OleDbException(msg.Replace("SQLite error", "").Trim(), ex);
        }
    }
}
