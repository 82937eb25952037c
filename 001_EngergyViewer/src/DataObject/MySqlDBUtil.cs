/*
 * Runs SQL against a MySQL database and returns the results as a DataSet, and checks whether a
 * connection can be opened at all. The server, user, password and database name come from
 * application settings. Each call rebuilds the connection string from those settings and opens its
 * own connection, which is disposed when the call ends.
 */
using System;
using System.Collections.Generic;
using System.Data;

using EngergyViewer.Properties;
using System.ComponentModel.Design;
using System.Windows;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace EngergyViewer.DataObject {
    class MySqlDBUtil {
        /// <summary>
        /// Shared by both methods. Each call overwrites it before use, so a change to the settings
        /// takes effect on the next call.
        /// </summary>
        private static string connectionString;

        private MySqlDBUtil() {
        }

        /// <summary>
        /// Fills a new DataSet with every result set the SQL returns and rethrows any failure to
        /// the caller. When parameters are given, they are bound to the select command to fill
        /// placeholders in the SQL.
        /// </summary>
        public static DataSet ExecuteQuery(string sql, MySqlParameter[] parameters) {
            connectionString =
                "server=" + Settings.Default.DBURL + ";user id=" + Settings.Default.UserName + "; password=" +
                Settings.Default.Password + "; database=" + Settings.Default.DBName + "; ";

            using (MySqlConnection connection = new MySqlConnection(connectionString)) {
                DataSet dataSet = new DataSet();
                try {
                    connection.Open();
                    MySqlDataAdapter dataAdapter = new MySqlDataAdapter(sql, connection);
                    // A null array means the SQL has no placeholders to bind.
                    if (parameters != null)
                        dataAdapter.SelectCommand.Parameters.AddRange(parameters);

                    dataAdapter.Fill(dataSet);
                } catch (Exception ex) {
                    throw ex;
                }

                return dataSet;
            }
        }

        public static DataSet ExecuteQuery(string sql) {
            return ExecuteQuery(sql, null);
        }


        /// <summary>
        /// Returns true only if a connection opens with the current settings. Any exception is
        /// swallowed and turned into false.
        /// </summary>
        public static bool TestDBConnection() {
            connectionString =
                "server=" + Settings.Default.DBURL + ";user id=" + Settings.Default.UserName + "; password=" +
                Settings.Default.Password + "; database=" + Settings.Default.DBName + "; ";
            using(MySqlConnection connection = new MySqlConnection(connectionString)){
                DataSet dataSet = new DataSet();
                try{
                    connection.Open();
                    return true;
                }catch(Exception){
                    connection.Close();
                    return false;
                }
            }
        }
    }
}
