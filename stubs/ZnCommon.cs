// Stand-in for the maker's ZnCommon library: messages, value helpers, database access (called members only).
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using MySqlConnector;

namespace ZnCommon.ZnClass
{
    public static class ZnGeneral
    {
        public static void JbMess(string text)
        {
            MessageBox.Show(text, "提示");
        }

        public static string GetValueString(this object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }
    }
}

namespace ZnCommon.ZnClass.ZnDatabase
{
    public static class ZnDatabaseValue
    {
        public static DateTime GetValueDateTime(this object value)
        {
            return value == null || value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        public static string GetDateTimeToString(this object value, int length)
        {
            return value == null || value == DBNull.Value ? "" : value.GetValueDateTime().ToString("yyyy-MM-dd HH:mm:ss").Substring(0, length);
        }
    }
}

namespace ZnCommon.MyDataConnection
{
    public class RunSqlCommon
    {
        private static MySqlCommand NewCommand(string sql, object[] values)
        {
            var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["his"].ConnectionString);
            var command = new MySqlCommand(sql, connection);
            for (var i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            connection.Open();
            return command;
        }

        public DataTable GetDataTableSql(string sql, string tableName, params object[] values)
        {
            var table = new DataTable(tableName);
            using (var command = NewCommand(sql, values))
            using (command.Connection)
                table.Load(command.ExecuteReader());
            return table;
        }

        public int ExecuteSql(string sql, params object[] values)
        {
            using (var command = NewCommand(sql, values))
            using (command.Connection)
                return command.ExecuteNonQuery();
        }
    }
}
