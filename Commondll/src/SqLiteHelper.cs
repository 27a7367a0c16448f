/*
 * Runs DealDB's statements on one password-protected SQLite connection: creates a table, inserts,
 * reads the rows where a condition holds, updates and deletes. Table and column names come from
 * DealDB; every value goes in as a parameter.
 */
using System;
using System.Data.SQLite;

namespace Commondll
{
    public class SqLiteHelper
    {
        private SQLiteConnection dbConnection;

        /// <summary>
        /// 打开数据库连接，密码作为加密密钥
        /// </summary>
        public SqLiteHelper(string connectionString, string password)
        {
            dbConnection = new SQLiteConnection(connectionString);
            dbConnection.SetPassword(password);
            dbConnection.Open();
        }

        /// <summary>
        /// 生成命令，values依次绑定为@p0、@p1…，null存为NULL
        /// </summary>
        private SQLiteCommand Command(string queryString, string[] values)
        {
            SQLiteCommand cmd = new SQLiteCommand(queryString, dbConnection);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, (object)values[i] ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>
        /// 创建数据表，每列取同一序号的类型
        /// </summary>
        public void CreateTable(string tableName, string[] colNames, string[] colTypes)
        {
            string queryString = "CREATE TABLE " + tableName + " (" + colNames[0] + " " + colTypes[0];
            for (int i = 1; i < colNames.Length; i++)
            {
                queryString += ", " + colNames[i] + " " + colTypes[i];
            }
            Command(queryString + ")", new string[0]).ExecuteNonQuery();
        }

        /// <summary>
        /// 插入一行，值按列的顺序
        /// </summary>
        public void InsertValues(string tableName, string[] values)
        {
            string queryString = "INSERT INTO " + tableName + " VALUES (@p0";
            for (int i = 1; i < values.Length; i++)
            {
                queryString += ", @p" + i;
            }
            Command(queryString + ")", values).ExecuteNonQuery();
        }

        /// <summary>
        /// 读取满足条件的行的所有列，条件原样放在WHERE之后
        /// </summary>
        public SQLiteDataReader ReadFullTable(string tableName, string condition)
        {
            return Command("SELECT * FROM " + tableName + " WHERE " + condition, new string[0]).ExecuteReader();
        }

        /// <summary>
        /// 把key operation value的行的各列改为对应的值
        /// </summary>
        public void UpdateValues(string tableName, string[] colNames, string[] colValues, string key, string value, string operation)
        {
            string[] values = new string[colValues.Length + 1];
            colValues.CopyTo(values, 0);
            values[colValues.Length] = value;
            string queryString = "UPDATE " + tableName + " SET " + colNames[0] + " = @p0";
            for (int i = 1; i < colNames.Length; i++)
            {
                queryString += ", " + colNames[i] + " = @p" + i;
            }
            queryString += " WHERE " + key + " " + operation + " @p" + colValues.Length;
            Command(queryString, values).ExecuteNonQuery();
        }

        /// <summary>
        /// 删除满足任一条件的行；值比列名或操作符多时，多出的值沿用最后一个列名和操作符
        /// </summary>
        public void DeleteValuesOR(string tableName, string[] colNames, string[] colValues, string[] operations)
        {
            string queryString = "DELETE FROM " + tableName + " WHERE ";
            for (int i = 0; i < colValues.Length; i++)
            {
                queryString += (i == 0 ? "" : " OR ") + colNames[Math.Min(i, colNames.Length - 1)] + " " + operations[Math.Min(i, operations.Length - 1)] + " @p" + i;
            }
            Command(queryString, colValues).ExecuteNonQuery();
        }

        /// <summary>
        /// 删除表中所有的行
        /// </summary>
        public void DeleteValuesOR(string tableName)
        {
            Command("DELETE FROM " + tableName, new string[0]).ExecuteNonQuery();
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public void CloseConnection()
        {
            dbConnection.Close();
        }
    }
}
