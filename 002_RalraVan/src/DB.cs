using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace RalraVan
{
    /// <summary>
    /// The database file in the program folder; SQLite stands for the phone's database engine.
    /// The file and its four tables are made on first use.
    /// </summary>
    internal sealed class DB
    {
        internal enum sqlAction { DML, SELECT, INSERT, DELETE, UPDATE }

        private const string Tables =
            "CREATE TABLE IF NOT EXISTS Messages(Name TEXT, Number TEXT, Body TEXT, Sent TEXT);" +
            "CREATE TABLE IF NOT EXISTS NewMessages(Name TEXT, Number TEXT, Body TEXT, Sent TEXT);" +
            "CREATE TABLE IF NOT EXISTS Filter(Name TEXT, Message TEXT);" +
            "CREATE TABLE IF NOT EXISTS Pass(Password TEXT)";

        private string connection;

        internal DB(string folder)
        {
            connection = "Data Source=" + Path.Combine(folder, "SMSFilter.db");
        }

        /// <summary>
        /// Runs the SQL text: a SELECT fills result, any other action is executed and leaves
        /// result empty.
        /// </summary>
        internal void SetConnection(string sql, sqlAction action, out DataTable result)
        {
            result = new DataTable();
            using (SqliteConnection con = new SqliteConnection(connection))
            {
                con.Open();
                using (SqliteCommand create = new SqliteCommand(Tables, con))
                    create.ExecuteNonQuery();

                using (SqliteCommand cmd = new SqliteCommand(sql, con))
                {
                    if (action == sqlAction.SELECT)
                        new SqliteDataAdapter(cmd).Fill(result);
                    else
                        cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
