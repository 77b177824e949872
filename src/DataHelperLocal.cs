/*
 * Runs SQL against the local SQL Server through SysVar.sLocalCon, the connection string that
 * CheckLocalConn fills from Set.Ini. Each method that reaches the database opens its own
 * connection and disposes it before returning. ExecuteSQL, ExecuteAtWithGo and SaveData catch
 * failures and return the message text, with "" meaning success. The query methods and
 * ExecuteSqlTran let exceptions reach the caller. Parameters pass through PrepareParameters;
 * CommandInfo and SqlParameterList carry and build them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace POS
{
    /// <summary>Local SQL Server access (SysVar.sLocalCon); Maticsoft DbHelperSQL style.</summary>
    public static class DataHelperLocal
    {
        /// <summary>
        /// 由Set.Ini[Local]生成本地数据库连接串并测试连接
        /// </summary>
        public static bool CheckLocalConn()
        {
            string sServer = API.IniReadValue("Local", "Server", API.sIniFile);
            string sPort = API.IniReadValue("Local", "Port", API.sIniFile);
            string sDatabase = API.IniReadValue("Local", "Database", API.sIniFile);
            string sUser = API.IniReadValue("Local", "User", API.sIniFile);
            string sPassword = API.IniReadValue("Local", "Password", API.sIniFile);
            // A port is joined to the server with a comma, the form SQL Server connection strings
            // use: server "srv" and port 1433 give "srv,1433".
            if (sPort != "") sServer = sServer + "," + sPort;
            // The string is stored even when the test below fails, so later calls use it anyway.
            SysVar.sLocalCon = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};", sServer, sDatabase, sUser, sPassword);
            try
            {
                using (SqlConnection conn = new SqlConnection(SysVar.sLocalCon))
                {
                    conn.Open();
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, including a malformed string, gives false, and the reason is not
                // kept.
                return false;
            }
        }

        /// <summary>
        /// 查询是否有记录
        /// </summary>
        public static bool CheckData(string sql)
        {
            DataTable dt = GetDataTable(sql);
            // A statement with no result set also gives false, because GetDataSet supplies an
            // empty table.
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// 执行查询语句，返回第一个表
        /// </summary>
        public static DataTable GetDataTable(string sql)
        {
            return GetDataSet(sql).Tables[0];
        }

        /// <summary>
        /// 执行带参数的查询语句，返回第一个表
        /// </summary>
        public static DataTable GetDataTable(string sql, SqlParameter[] parameters)
        {
            return GetDataSet(sql, parameters).Tables[0];
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet GetDataSet(string sql)
        {
            return GetDataSet(sql, null);
        }

        /// <summary>
        /// 执行带参数的查询语句，返回DataSet
        /// </summary>
        public static DataSet GetDataSet(string sql, SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(SysVar.sLocalCon))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                PrepareParameters(cmd, parameters);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    // Fill opens and closes the connection itself, so no Open call is needed.
                    da.Fill(ds);
                    // Makes sure Tables[0] exists for GetDataTable even when the statement returns
                    // no result set.
                    if (ds.Tables.Count == 0) ds.Tables.Add(new DataTable());
                    // Detaching the parameters lets the same SqlParameter objects join another
                    // command, since a parameter can belong to only one collection at a time.
                    cmd.Parameters.Clear();
                    return ds;
                }
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列
        /// </summary>
        public static object GetValue(string sql)
        {
            using (SqlConnection conn = new SqlConnection(SysVar.sLocalCon))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                conn.Open();
                // Returns null when there are no rows and DBNull when the first value is NULL; the
                // CommFunc converters turn both into defaults.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 执行SQL语句，成功返回""，否则返回错误信息
        /// </summary>
        public static string ExecuteSQL(string sql)
        {
            return ExecuteSQL(sql, null);
        }

        /// <summary>
        /// 执行带参数的SQL语句，成功返回""，否则返回错误信息
        /// </summary>
        public static string ExecuteSQL(string sql, SqlParameter[] parameters)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(SysVar.sLocalCon))
                {
                    SqlCommand cmd = new SqlCommand(sql, conn);
                    PrepareParameters(cmd, parameters);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 执行以GO分隔的脚本，成功返回""，否则返回错误信息
        /// </summary>
        public static string ExecuteAtWithGo(string script)
        {
            // Splits on lines holding only GO, in any case. "CREATE TABLE t(a int)", "GO", "INSERT
            // t VALUES(1)" gives two batches, and GO inside a line is not a separator.
            string[] batches = Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            try
            {
                using (SqlConnection conn = new SqlConnection(SysVar.sLocalCon))
                {
                    conn.Open();
                    // Batches run in order on one connection with no transaction, so a failure
                    // stops the rest but leaves earlier batches applied.
                    foreach (string batch in batches)
                    {
                        if (batch.Trim() == "") continue;
                        SqlCommand cmd = new SqlCommand(batch, conn);
                        cmd.ExecuteNonQuery();
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务，返回影响的记录数
        /// </summary>
        public static int ExecuteSqlTran(List<CommandInfo> cmdList)
        {
            using (SqlConnection conn = new SqlConnection(SysVar.sLocalCon))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Sums the rows affected by all commands; an empty list commits nothing
                        // and returns 0.
                        int count = 0;
                        foreach (CommandInfo myDE in cmdList)
                        {
                            SqlCommand cmd = new SqlCommand(myDE.CommandText, conn, trans);
                            PrepareParameters(cmd, myDE.Parameters);
                            count += cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                        trans.Commit();
                        return count;
                    }
                    catch
                    {
                        // Any failure undoes every command in the list before the exception is
                        // rethrown.
                        trans.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// DataTable转为Hashtable行的ArrayList
        /// </summary>
        public static ArrayList DataTable2ArrayList(DataTable table)
        {
            ArrayList list = new ArrayList();
            foreach (DataRow dr in table.Rows)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in table.Columns)
                {
                    // DBNull values are stored as they are, not turned into null.
                    ht[dc.ColumnName] = dr[dc];
                }
                list.Add(ht);
            }
            return list;
        }

        /// <summary>
        /// 执行查询，返回Hashtable行的ArrayList
        /// </summary>
        public static ArrayList Select(string sql)
        {
            return DataTable2ArrayList(GetDataTable(sql));
        }

        /// <summary>
        /// 按SQL中的@参数名从Hashtable取值添加参数
        /// </summary>
        public static void SetArgs(string sql, Hashtable ht, SqlCommand command)
        {
            // The lookbehind skips @@ names. In "@@ROWCOUNT" the first @ is followed by @, not a
            // word character, and the second is preceded by @. A name used twice is added once.
            foreach (Match m in Regex.Matches(sql, @"(?<!@)@(\w+)"))
            {
                string sName = "@" + m.Groups[1].Value;
                if (command.Parameters.Contains(sName)) continue;
                // The Hashtable key is the name without @; a missing key gives null, which is sent
                // as DBNull.
                object value = ht[m.Groups[1].Value];
                command.Parameters.AddWithValue(sName, value ?? DBNull.Value);
            }
        }

        /// <summary>
        /// 保存DataSet，表名对应htSql中的查询语句，成功返回""，否则返回错误信息
        /// </summary>
        public static string SaveData(DataSet ds, Hashtable htSql)
        {
            using (SqlConnection conn = new SqlConnection(SysVar.sLocalCon))
            {
                conn.Open();
                SqlTransaction trans = conn.BeginTransaction();
                try
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        // Each table's select statement is looked up by table name; a table with
                        // no entry fails inside the try and rolls everything back.
                        SqlDataAdapter da = new SqlDataAdapter(htSql[dt.TableName].ToString(), conn);
                        da.SelectCommand.Transaction = trans;
                        // The builder attaches itself to the adapter, so Update gets insert,
                        // update and delete commands derived from the select. Update applies them
                        // by each row's RowState.
                        SqlCommandBuilder cb = new SqlCommandBuilder(da);
                        da.Update(dt);
                    }
                    trans.Commit();
                    return "";
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    return ex.Message;
                }
            }
        }

        private static void PrepareParameters(SqlCommand cmd, SqlParameter[] parameters)
        {
            if (parameters == null) return;
            foreach (SqlParameter parameter in parameters)
            {
                // A null Value is replaced with DBNull.Value in the caller's own parameter object,
                // so it is sent as SQL NULL.
                if (parameter.Value == null) parameter.Value = DBNull.Value;
                cmd.Parameters.Add(parameter);
            }
        }
    }

    /// <summary>SQL text + parameters for DataHelperLocal.ExecuteSqlTran (Maticsoft CommandInfo).</summary>
    public class CommandInfo
    {
        public string CommandText;
        public SqlParameter[] Parameters;

        public CommandInfo(string sqlText, SqlParameter[] parameters)
        {
            this.CommandText = sqlText;
            this.Parameters = parameters;
        }
    }

    /// <summary>Builder for SqlParameter lists.</summary>
    public class SqlParameterList
    {
        private List<SqlParameter> mList = new List<SqlParameter>();

        public void Add(string name, SqlDbType type, object value)
        {
            SqlParameter p = new SqlParameter(name, type);
            p.Value = value;
            mList.Add(p);
        }

        public void Add(string name, SqlDbType type, int size, object value)
        {
            SqlParameter p = new SqlParameter(name, type, size);
            p.Value = value;
            mList.Add(p);
        }

        public SqlParameter[] Get_List()
        {
            // Returns a new array, so later Add calls don't change arrays already handed out.
            return mList.ToArray();
        }
    }
}
