// 替身 / STAND-IN for the Jet OLE DB provider: commands, parameters and the data adapter.
// See OleDbConnection.cs. Statements run through Mono.Data.Sqlite; "?" parameters are bound in
// order, Jet's "INSERT INTO T SELECT * FROM path.mdb.[U]" reads the table of another file, and
// "ALTER DATABASE PASSWORD <new> <old>" sets the password that the file keeps.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// SQL 命令
    /// </summary>
    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { CommandText = ""; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public override string CommandText { get; set; }
        /// <summary>
        /// This value is only stored, starts at 0 and never sets a timeout, whereas the real
        /// OleDbCommand defaults to 30 seconds and enforces it.
        /// </summary>
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// CommandType is only stored. Build always runs CommandText as SQL, so StoredProcedure or
        /// TableDirect act as Text here, whereas the real OleDbCommand handles them differently.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public new OleDbConnection Connection { get; set; }
        public new OleDbTransaction Transaction { get; set; }
        public new OleDbParameterCollection Parameters { get { return parameters; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OleDbConnection)value; } }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (OleDbTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        /// <summary>
        /// 建立 SQLite 命令：参数按顺序绑定到 ?
        /// </summary>
        private SqliteCommand Build(string sql)
        {
            if (Connection == null || Connection.Inner == null)
                throw new InvalidOperationException("命令需要一个已打开的连接。");
            SqliteCommand cmd = new SqliteCommand(Jet.Translate(sql), Connection.Inner);
            // When the connection has an open transaction but this command has none, the statement
            // still runs here, whereas the real OleDbCommand throws InvalidOperationException.
            if (Transaction != null) cmd.Transaction = Transaction.Inner;
            foreach (OleDbParameter p in parameters)
                cmd.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
            return cmd;
        }

        public override int ExecuteNonQuery()
        {
            Match m = Regex.Match(CommandText ?? "", @"^\s*INSERT\s+INTO\s+(\[?\w+\]?)\s+SELECT\s+\*\s+FROM\s+(.+?\.mdb)\s*\.\s*\[?(\w+)\]?\s*;?\s*$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Match pwd = Regex.Match(CommandText ?? "", @"^\s*ALTER\s+DATABASE\s+PASSWORD\s+(\S+)\s+(\S+)\s*;?\s*$", RegexOptions.IgnoreCase);
            try
            {
                if (pwd.Success) return ChangePassword(Literal(pwd.Groups[1].Value), Literal(pwd.Groups[2].Value));
                if (m.Success) return InsertFromFile(m.Groups[1].Value, m.Groups[2].Value.Trim(), m.Groups[3].Value);
                using (SqliteCommand cmd = Build(CommandText)) return cmd.ExecuteNonQuery();
            }
            catch (SqliteException ex) { throw Jet.Error(ex); }
        }

        /// <summary>
        /// Jet 的 INSERT INTO T SELECT * FROM path.mdb.[U]：读出另一文件中的表，逐行插入本连接（同一事务）
        /// </summary>
        private int InsertFromFile(string table, string file, string sourceTable)
        {
            string path = Jet.MapPath(file);
            if (!File.Exists(path)) throw new OleDbException("找不到文件 '" + file + "'。", null);
            int count = 0;
            using (SqliteConnection source = new SqliteConnection("Data Source=" + path + ";Version=3;Read Only=True"))
            {
                source.Open();
                using (SqliteCommand select = new SqliteCommand("SELECT * FROM [" + sourceTable + "]", source))
                using (SqliteDataReader reader = select.ExecuteReader())
                {
                    string marks = string.Join(",", Enumerable.Repeat("?", reader.FieldCount));
                    while (reader.Read())
                    {
                        using (SqliteCommand insert = Build("INSERT INTO " + table + " VALUES (" + marks + ")"))
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                                insert.Parameters.Add(new SqliteParameter { Value = reader.GetValue(i) });
                            count += insert.ExecuteNonQuery();
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Jet 的 ALTER DATABASE PASSWORD：旧密码不对就报错，新密码为 "" 即取消密码
        /// </summary>
        private int ChangePassword(string newPassword, string oldPassword)
        {
            using (SqliteCommand cmd = Build("CREATE TABLE IF NOT EXISTS MSysPassword (PASSWORD TEXT)"))
            {
                if (Jet.Password(Connection.Inner) != oldPassword) throw new OleDbException("不是有效的密码。", null);
                cmd.ExecuteNonQuery();
                cmd.CommandText = "DELETE FROM MSysPassword";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO MSysPassword VALUES (?)";
                cmd.Parameters.Add(new SqliteParameter { Value = newPassword });
                cmd.ExecuteNonQuery();
            }
            return 0;
        }

        /// <summary>
        /// 密码写法：NULL 为空，[x] 为 x
        /// </summary>
        private static string Literal(string value)
        {
            if (value.Equals("NULL", StringComparison.OrdinalIgnoreCase)) return "";
            return value.StartsWith("[") && value.EndsWith("]") ? value.Substring(1, value.Length - 2) : value;
        }

        public override object ExecuteScalar()
        {
            try
            {
                using (SqliteCommand cmd = Build(CommandText)) return Jet.Value(cmd.ExecuteScalar());
            }
            catch (SqliteException ex) { throw Jet.Error(ex); }
        }

        public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            try
            {
                SqliteCommand cmd = Build(CommandText);
                // Only CloseConnection is checked here. Other flags such as SchemaOnly or
                // SingleRow are ignored, whereas the real provider honours them.
                return new OleDbDataReader(cmd.ExecuteReader(), behavior == CommandBehavior.CloseConnection ? Connection : null);
            }
            catch (SqliteException ex) { throw Jet.Error(ex); }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }
    }

    /// <summary>
    /// 参数：按加入的顺序绑定到 ?，名称不起作用
    /// </summary>
    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { ParameterName = ""; }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }

        public override DbType DbType { get; set; }
        /// <summary>
        /// Direction is only stored. Build binds each Value as input and writes nothing back,
        /// whereas real OleDb parameters with Output or ReturnValue direction receive values.
        /// </summary>
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    /// <summary>
    /// 参数集合
    /// </summary>
    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        /// <summary>
        /// This method makes no checks: it accepts a null parameter, and it accepts one that
        /// another collection already holds. The real OleDbParameterCollection throws in both
        /// cases.
        /// </summary>
        public OleDbParameter Add(OleDbParameter value) { items.Add(value); return value; }
        public override int Add(object value) { items.Add((OleDbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override int Count { get { return items.Count; } }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { items.Remove(value as OleDbParameter); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        public override object SyncRoot { get { return items; } }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OleDbParameter)value; }
    }

    /// <summary>
    /// 数据适配器：填充 DataSet（可带起始记录与条数）
    /// </summary>
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
    }
}
