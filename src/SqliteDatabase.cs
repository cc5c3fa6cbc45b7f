/*
 * Implements IDatabase over a SQLite file named by the connection string given to the constructor.
 * Each query method opens its own connection from that string, runs one command and closes it
 * inside a using block. No connection stays open between calls, so methods can be called in any
 * order, and Connect makes no connection and returns false. Reads return a DataTable or, for
 * SelectSingle, the first cell as text. Writes run as non-queries, either from finished SQL text
 * or with named parameters bound from a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace Poker_Tracker
{
    class SqliteDatabase : IDatabase
    {
        /// <summary>
        /// Used as given by every query method; doesDatabaseExist uses its own argument instead.
        /// </summary>
        private string connectionString;

        public SqliteDatabase(String conString)
        {
            this.connectionString = conString;
        }



        #region identify
        public string Identify()
        {
            return "SQLite";
        }
        #endregion


        #region connect
        public bool Connect()
        {
            // Always reports false without opening anything, because each method below opens its
            // own connection.
            return false;
        }
        #endregion

        #region doesDatabaseExist
        public bool doesDatabaseExist (String connectionString)
        {
            // Only the "Data Source=" prefix is removed, so "Data Source=poker.db" checks for the
            // file poker.db; any other key in the string stays part of the path.
            if (File.Exists(connectionString.Replace("Data Source=", "") ))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region select
        //-----------------------
        // do select
        //-----------------------
        public DataTable Select(string thisQuery)
        {

            // The adapter fills a DataSet, so the result is the first table of that set; a
            // statement that returns no result set leaves no table to take.
            DataTable returntable = new DataTable();

            // create query
            using (SQLiteConnection sConn = new SQLiteConnection(connectionString))
            {

                using (SQLiteCommand sComm = new SQLiteCommand(thisQuery, sConn))
                    {
                        sConn.Open();
                        SQLiteDataAdapter myDA;

                        DataSet thisDataSet = new DataSet();
                        // Off so that filling is not stopped by key or uniqueness checks on the
                        // loaded columns.
                        thisDataSet.EnforceConstraints = false;

                        // execute query
                        myDA = new SQLiteDataAdapter(thisQuery, sConn);

                        //  load query into dataset
                        thisDataSet.Reset();
                        // The adapter is built from the query text and the open connection, so
                        // sComm above is not what runs.
                        myDA.Fill(thisDataSet);

                        returntable = thisDataSet.Tables[0];

                        sConn.Close();

                    }
            }

            return returntable;

        }


        // select with the values as parameters
        public DataTable Select(string thisQuery, Dictionary<String, Object> parameters)
        {
            DataSet thisDataSet = new DataSet();
            // Constraints are off as in Select above.
            thisDataSet.EnforceConstraints = false;

            using (SQLiteConnection sConn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand sComm = new SQLiteCommand(thisQuery, sConn))
                {
                    // Each key must match a parameter name written in the query, such as "@id" for
                    // "WHERE GameID = @id". Values are bound, not pasted into the SQL text.
                    foreach (KeyValuePair<String, Object> parameter in parameters)
                    {
                        sComm.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    }
                    sConn.Open();
                    new SQLiteDataAdapter(sComm).Fill(thisDataSet);
                    sConn.Close();
                }
            }

            // As in Select, the first result set is returned.
            return thisDataSet.Tables[0];
        }

        // select single record
        public string SelectSingle(string thisQuery)
        {
            DataTable returntable = new DataTable();

            // create query
            using (SQLiteConnection sConn = new SQLiteConnection(connectionString))
            {

                using (SQLiteCommand sComm = new SQLiteCommand(thisQuery, sConn))
                {
                    sConn.Open();

                    // The reader is loaded fully into a table before the connection closes, so
                    // only the copied rows are used after that.
                    using (SQLiteDataReader returnedResults = sComm.ExecuteReader())
                    {
                        returntable.Load(returnedResults);
                    }
                    

                    sConn.Close();
                }
            }


            // No rows gives an empty string, so callers cannot tell "no row" from a first cell
            // that is empty or NULL, since DBNull's text is also empty.
            if (returntable.Rows.Count == 0)
            {
                return "";
            }

            // Only the first column of the first row is read. For "SELECT COUNT(*) FROM t" this
            // returns the count as text, such as "7".
            return returntable.Rows[0][0].ToString();
        }
        #endregion

        #region insert, update, delete
        //-----------------------
        // insert query
        //-----------------------
        public void Insert(String table, String fields, String values)
        {
            // create query
            using (SQLiteConnection sConn = new SQLiteConnection(connectionString))
            {
                    SQLiteCommand oCmd;
                    // The three strings are joined as they are, so values must already be SQL
                    // literals. For example, fields "A, B" and values "'x', 2" give INSERT INTO t
                    // (A, B) VALUES ('x', 2).
                    oCmd = new SQLiteCommand("INSERT INTO " + table + " (" + fields + ") VALUES (" + values + ")", sConn);
                    sConn.Open();
                    oCmd.ExecuteNonQuery();
                    sConn.Close();

            }
        }

        /// <summary>
        /// Runs any non-query SQL text; callers such as the edit form put the values into the text
        /// themselves.
        /// </summary>
        public void Update(String query)
        {
           // create query
            using (SQLiteConnection sConn = new SQLiteConnection(connectionString))
            {
                    SQLiteCommand sComm = new SQLiteCommand(query, sConn);
                    sConn.Open();
                    sComm.ExecuteNonQuery();
                    sConn.Close();

            }
        }

        public void Update(String query, Dictionary<String, Object> parameters)
        {
            using (SQLiteConnection sConn = new SQLiteConnection(connectionString))
            {
                    SQLiteCommand sComm = new SQLiteCommand(query, sConn);
                    // Same binding as the parameterized Select: each dictionary key must match a
                    // name used in the query.
                    foreach (KeyValuePair<String, Object> parameter in parameters)
                    {
                        sComm.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    }
                    sConn.Open();
                    sComm.ExecuteNonQuery();
                    sConn.Close();

            }
        }

        public void UpdateImage(String query, String fieldname, Byte[] image)
        {
            // create query
            using (SQLiteConnection sConn = new SQLiteConnection(connectionString))
            {

                    SQLiteParameter par = new SQLiteParameter();
                    SQLiteCommand sComm = new SQLiteCommand(query, sConn);
                    par.DbType = System.Data.DbType.Binary;
                    par.ParameterName = fieldname;
                    par.Value = image;
                    sComm.Parameters.Add(par);
                    sConn.Open();
                    sComm.ExecuteNonQuery();
                    sConn.Close();

            }
        }
        #endregion

        #region formatDateAsString
        public String formatDateAsString (DateTime inputDate)
        {
            String dateString = "";

            try
            {
                // Uses a 24-hour clock with zero-padded fields, so stored times sort as text in
                // time order; the edit form saves knockout times in this same form.
                dateString = inputDate.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {

            }
            return dateString;
        }
        #endregion

        #region delete query
        //-----------------------
        // delete query
        //-----------------------
        public void Delete(String thisQuery)
        {
            // create query
            using (SQLiteConnection sConn = new SQLiteConnection(connectionString))
            {

                SQLiteCommand sComm = new SQLiteCommand(thisQuery, sConn);
                sConn.Open();
                sComm.ExecuteNonQuery();
                sConn.Close();

            }

        }
        #endregion

    }
}
