using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace POS
{
    /// <summary>Local SQL Server access (SysVar.sLocalCon); Maticsoft DbHelperSQL style.</summary>
    public static class DataHelperLocal
    {
        /// <summary>Tests the local connection string; true when the DB can be opened.</summary>
        public static bool CheckLocalConn() => throw new NotImplementedException();
        /// <summary>Runs a query; true when it returns at least one row.</summary>
        public static bool CheckData(string sql) => throw new NotImplementedException();
        /// <summary>Runs a query and returns the first table.</summary>
        public static DataTable GetDataTable(string sql) => throw new NotImplementedException();
        /// <summary>Parameterised query returning the first table.</summary>
        public static DataTable GetDataTable(string sql, SqlParameter[] parameters) => throw new NotImplementedException();
        /// <summary>Runs a (multi-statement) query and returns all result tables.</summary>
        public static DataSet GetDataSet(string sql) => throw new NotImplementedException();
        /// <summary>Parameterised query returning all result tables.</summary>
        public static DataSet GetDataSet(string sql, SqlParameter[] parameters) => throw new NotImplementedException();
        /// <summary>ExecuteScalar; returns the first column of the first row (may be DBNull/null).</summary>
        public static object GetValue(string sql) => throw new NotImplementedException();
        /// <summary>ExecuteNonQuery; returns "" on success, otherwise the error text (callers test for non-empty).</summary>
        public static string ExecuteSQL(string sql) => throw new NotImplementedException();
        /// <summary>Parameterised ExecuteNonQuery; returns "" on success, otherwise the error text.</summary>
        public static string ExecuteSQL(string sql, SqlParameter[] parameters) => throw new NotImplementedException();
        /// <summary>Splits a script on GO lines and runs each batch; "" on success else error text.</summary>
        public static string ExecuteAtWithGo(string script) => throw new NotImplementedException();
        /// <summary>Runs all commands in one transaction; returns affected rows (&gt;0 = success), rolls back on error.</summary>
        public static int ExecuteSqlTran(List<CommandInfo> cmdList) => throw new NotImplementedException();
        /// <summary>Converts each DataRow to a Hashtable (column -> value) in an ArrayList.</summary>
        public static ArrayList DataTable2ArrayList(DataTable table) => throw new NotImplementedException();
        /// <summary>Runs a query and returns rows as ArrayList of Hashtable (column -> value).</summary>
        public static ArrayList Select(string sql) => throw new NotImplementedException();
        /// <summary>Adds one SqlParameter per @name found in sql, taking the value from ht[name].</summary>
        public static void SetArgs(string sql, Hashtable ht, SqlCommand command) => throw new NotImplementedException();
        /// <summary>Saves ds.Tables[i] with SqlDataAdapter/SqlCommandBuilder using select text htSql["i+1"]; "" on success else error text.</summary>
        public static string SaveData(DataSet ds, Hashtable htSql) => throw new NotImplementedException();
    }

    /// <summary>SQL text + parameters for DataHelperLocal.ExecuteSqlTran (Maticsoft CommandInfo).</summary>
    public class CommandInfo
    {
        /// <summary>sqlText = statement, parameters = SqlParameterList.Get_List().</summary>
        public CommandInfo(string sqlText, SqlParameter[] parameters) => throw new NotImplementedException();
    }

    /// <summary>Builder for SqlParameter lists.</summary>
    public class SqlParameterList
    {
        /// <summary>Adds a parameter with name, type and value.</summary>
        public void Add(string name, SqlDbType type, object value) => throw new NotImplementedException();
        /// <summary>Adds a parameter with name, type, size and value.</summary>
        public void Add(string name, SqlDbType type, int size, object value) => throw new NotImplementedException();
        /// <summary>Returns the collected parameters.</summary>
        public SqlParameter[] Get_List() => throw new NotImplementedException();
    }
}
