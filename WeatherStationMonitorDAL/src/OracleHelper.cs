/*
 * Runs SQL against an Oracle database through the ODP.NET managed client with a set of static
 * helpers. The connection string is read once from application configuration when the class is
 * first used, and every helper except ExecuteReader uses it; ExecuteReader takes its own. Each
 * helper opens a fresh connection and releases it before returning, except ExecuteReader, whose
 * connection stays open until the caller closes the returned reader. FromDbValue and ToDbValue
 * convert between C# null and DBNull on the way in and out of these calls.
 */
using System;
using System.Configuration;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Collections.Generic;

namespace WeatherStationMonitor.DAL
{
    public static class OracleHelper
    {
        /// <summary>
        /// Assigned only in the static constructor and readonly, so it cannot change afterwards; it
        /// is public, so other classes can read it too.
        /// </summary>
        public static readonly string connstr;

        static OracleHelper()
        {
            
            // If the configuration has no "ORCconnStr" entry, the indexer returns null and this
            // dereference throws. The runtime reports that as a TypeInitializationException on
            // first use of any member, and the class stays unusable for the rest of the process.
            connstr = ConfigurationManager.ConnectionStrings["ORCconnStr"].ConnectionString;
        }

        /// <summary>
        /// Returns the affected-row count reported by the driver. A call with no parameters passes
        /// an empty array, so AddRange adds nothing.
        /// </summary>
        public static int ExecuteNonQuery(string sql, params OracleParameter[] parameters)
        {
            // The using disposes the connection both on return and on an exception, so no
            // connection object outlives the call.
            using (OracleConnection conn = new OracleConnection(connstr))
            {
                conn.Open();
                using (OracleCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = sql;
                    comm.Parameters.AddRange(parameters);
                    return comm.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row. If the query yields no rows the result is a
        /// null reference, and if that cell is NULL it is DBNull.Value, so passing the result
        /// through FromDbValue turns both cases into null.
        /// </summary>
        public static object ExecuteScalar(string sql, params OracleParameter[] parameters)
        {
            using (OracleConnection conn = new OracleConnection(connstr))
            {
                conn.Open();
                using (OracleCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = sql;
                    comm.Parameters.AddRange(parameters);
                    return comm.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Fill runs on the connection opened above, which stays open after Fill and is closed by
        /// the outer using. An empty result gives a table with columns but no rows.
        /// </summary>
        public static DataTable ExecuteDataTable(string sql, params OracleParameter[] parameters)
        {
            using (OracleConnection conn = new OracleConnection(connstr))
            {
                conn.Open();
                using (OracleCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = sql;
                    comm.Parameters.AddRange(parameters);
                    DataTable dt = new DataTable();
                    OracleDataAdapter ada = new OracleDataAdapter(comm);
                    ada.Fill(dt);
                    return dt;
                }
            }
        }
        /// <summary>
        /// Turns DBNull.Value read from a row or scalar into null; every other value, null
        /// included, is returned unchanged.
        /// </summary>
        public static object FromDbValue(object value)//数据出库
        {
            if (value == DBNull.Value)
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// The reverse of FromDbValue: a null value becomes DBNull.Value, because ADO.NET treats a
        /// parameter whose Value is null as not supplied rather than as SQL NULL.
        /// </summary>
        public static object ToDbValue(object value)//数据入库
        {
            if (value == null)
            {
                return DBNull.Value;

            }
            return value;
        }


        /// <summary>
        /// Runs the command on a new OracleConnection with the given connection string; closing the
        /// reader closes the connection.
        /// </summary>
        /// <param name="connectionString">a valid connection string for a OracleConnection</param>
        /// <param name="commandType">the CommandType (stored procedure, text, etc.)</param>
        /// <param name="commandText">the stored procedure name or SQL command</param>
        /// <param name="commandParameters">an array of OracleParamters</param>
        /// <returns>the reader over the command's results</returns>
        public static OracleDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params OracleParameter[] commandParameters)
        {
            // An empty string is rejected in the same way as null, and both throw
            // ArgumentNullException.
            if (connectionString == null || connectionString.Length == 0) throw new ArgumentNullException("connectionString");
            // Declared outside the try so the catch can reach it, and not wrapped in a using
            // because the returned reader takes ownership of it.
            OracleConnection conn = null;
            try
            {
                conn = new OracleConnection(connectionString);
                conn.Open();
                OracleCommand cmd = new OracleCommand(commandText, conn);
                cmd.CommandType = commandType;
                cmd.Parameters.AddRange(commandParameters);
                // CloseConnection ties the connection's lifetime to the reader, so the caller must
                // close or dispose the reader or the connection stays open.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // Reached only when opening, building or executing fails. It closes whatever was
                // opened, and the bare throw keeps the original stack trace.
                if (conn != null) conn.Close();
                throw;
            }
        }



        /// <summary>
        /// Unlike ExecuteDataTable, this never opens the connection itself: Fill opens a closed
        /// connection and closes it again when it finishes. A null pars is skipped, and with
        /// CommandType.StoredProcedure the sql argument is the procedure name.
        /// </summary>
        public static DataTable GetDataTable(string sql, CommandType type, params OracleParameter[] pars)
        {
            using (OracleConnection conn = new OracleConnection(connstr))
            {
                using (OracleDataAdapter sda = new OracleDataAdapter(sql, conn))
                {
                    if (pars != null)
                    {
                        sda.SelectCommand.Parameters.AddRange(pars);
                    }
                    sda.SelectCommand.CommandType = type;
                    DataTable dt = new DataTable();
                    sda.Fill(dt);
                    return dt;
                }
            }
        }



        /// <summary>
        /// The name differs from ExecuteNonQuery only in letter case, and C# treats the two as
        /// separate methods. Parameters are attached before the connection opens, and a null pars
        /// array is skipped instead of being passed to AddRange.
        /// </summary>
        public static int ExecuteNonquery(string sql, params OracleParameter[] pars)
        {
            using (OracleConnection conn = new OracleConnection(connstr))
            {

                using (OracleCommand cmd = new OracleCommand(sql, conn))
                {
                    if (pars != null)
                    {
                        cmd.Parameters.AddRange(pars);
                    }
                    conn.Open();
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same as the overload above, but it also sets CommandType, so sql can name a stored
        /// procedure when type is CommandType.StoredProcedure.
        /// </summary>
        public static int ExecuteNonquery(string sql, CommandType type, params OracleParameter[] pars)
        {
            using (OracleConnection conn = new OracleConnection(connstr))
            {
                using (OracleCommand cmd = new OracleCommand(sql, conn))
                {
                    if (pars != null)
                    {
                        cmd.Parameters.AddRange(pars);
                    }
                    cmd.CommandType = type;
                    conn.Open();
                    return cmd.ExecuteNonQuery();
                }
            }

        }





    }
}
