/*
 * Wraps one MySQL connection and one reusable command object, opening the connection in the
 * constructor and throwing with the stored message if that fails. Queries and non-queries both
 * overwrite the shared command's text, then report MySQL failures through the dbError flag and
 * dbstrError message instead of throwing. clearParameters empties that same command's parameter
 * list between calls.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace MySql19
{
    public class xMySql
    {
        /// <summary>
        /// Private flag that Connect and Disconnect set themselves; it is never re-read from the
        /// connection's own state.
        /// </summary>
        bool isConnected {get; set; }
        public MySqlConnection connection {get; set; }
        public MySqlCommand command {get; set; }
        public bool dbError {get; set; }
        public string dbstrError {get; set; }

        public static void clearParameters(xMySql dbSQL)
        {
            // The count is read once and index 0 is removed on each pass, so three parameters take
            // three removals and the list ends empty.
            int cntParms = dbSQL.command.Parameters.Count;
            for (int i=0; i<cntParms; i++)
                dbSQL.command.Parameters.RemoveAt(0);
        }

        public xMySql(string connection_)
        {
            connection = new MySqlConnection(connection_);
            // The command is created only after the open succeeds; on failure the message Connect
            // stored becomes the exception text.
            if (Connect())
                command = connection.CreateCommand();
            else
                throw new Exception(dbstrError);
        }

        // ********************************************************
        // * DataBase function Section
        // ********************************************************
        // DataBase ---- Connect ********************************************************
        // ********************************************************
        private bool Connect()
        {
            // When already connected, Open is skipped and the flags are simply set back to
            // success.
            if (!isConnected)
            {
                try
                {
                    connection.Open();
                }
                catch (MySqlException ex)
                {
                    isConnected = false;
                    dbstrError = "Error opening connectionto MySQL.  Error: " + ex.Message;
                    dbError = true;
                    return false;
                }
            }

            dbError = false;
            isConnected = true;
            return isConnected;
        }

        // DataBase ---- Disconnect ********************************************************
        // ********************************************************
        public void Disconnect()
        {
            if (isConnected)
            {
                connection.Close();
                isConnected = false;
            }
        }

        // DataBase ---- Data Query ********************************************************
        // ********************************************************
        public System.Data.DataTable dtQuery(string qString)
        {
            var dt = new DataTable();
            var da = new MySqlDataAdapter();
            command.CommandText = qString;
            // Resetting the flag stops an earlier call's error from showing here, though
            // dbstrError keeps its old text.
            dbError = false;
            try
            {
                // The adapter runs the shared command, so any parameters still attached to it
                // apply to this query.
                da.SelectCommand = command;
                da.Fill(dt);
            }
            catch (MySqlException ex)
            {
                dbstrError = "Error Quering Database Error: " + ex.Message;
                dbError = true;
            }

            // After an error the table may be empty or partly filled, so callers must check
            // dbError.
            return dt;
        }

        // DataBase ---- Non Data Query ********************************************************
        // ********************************************************
        public bool NonQuery(string query)
        {
            command.CommandText = query;
            dbError = false;

            try
            {
                command.ExecuteNonQuery();
            }
            catch (MySqlException ex)
            {
                dbstrError = string.Format("Error executing command: {0} MySQL error:{1}", query, ex.Message);
                dbError = true;
                // Only MySqlException is caught here; any other exception propagates to the
                // caller.
                return false;
            }

            return true;
        }
    }
}
