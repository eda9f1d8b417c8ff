/*
 * Reads monitoring-status rows in two shapes. GetList and GetList1 run a caller-built query on SQL
 * Server or Oracle and map seven columns into MonitorStat objects. GetDataTable1 and
 * GetDataTable11 return the raw DataTable, for queries whose columns are not fixed. Which method
 * of a pair is called decides the database; the SQL text and all its conditions come from the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using WeatherStationMonitor.Model;
using Oracle.ManagedDataAccess.Client;

namespace WeatherStationMonitor.DAL
{
    /// <summary>
    /// 监控状态mon_status0和mon_status2表数据
    /// </summary>
    public class MonitorStatusDAL
    {

        #region 根据条件查询monitor状态表格
        /// <summary>
        /// 根据条件查询的Sql语句
        /// </summary>
        /// <returns></returns>
        public List<MonitorStat> GetList(string sql)
        {
            #region
            // The query runs as passed. Each result row must carry Id, StationID, QuoteRate,
            // InstantRate, DataTime, RemoteEndPoint and Voltage.
            DataTable dt = SqlHelper.ExecuteDataTable(sql);
            List<MonitorStat> list = new List<MonitorStat>();
            foreach (DataRow dr in dt.Rows)
            {
                // A NULL in a text column becomes "" through ToString, but a NULL Id or DataTime
                // throws during the conversion or the cast.
                list.Add(new MonitorStat
                {
                    Id = Convert.ToInt32(dr["Id"]),
                    StationID = dr["StationID"].ToString(),
                    QuoteRate = dr["QuoteRate"].ToString(),
                    InstantRate = dr["InstantRate"].ToString(),
                    DataTime = (DateTime)dr["DataTime"],
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString()

                });
            }
            return list;
            #endregion
        }

        /// <summary>
        /// 根据条件查询，oracle数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public List<MonitorStat> GetList1(string sql)
        {
            #region
            // Oracle version of GetList, with the same seven columns and the same NULL behaviour.
            // An empty result gives an empty list.
            DataTable dt = OracleHelper.ExecuteDataTable(sql);
            List<MonitorStat> list = new List<MonitorStat>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new MonitorStat
                {
                    Id = Convert.ToInt32(dr["Id"]),
                    StationID = dr["StationID"].ToString(),
                    QuoteRate = dr["QuoteRate"].ToString(),
                    InstantRate = dr["InstantRate"].ToString(),
                    DataTime = (DateTime)dr["DataTime"],
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString()

                });
            }
            return list;
            #endregion
        }
        #endregion

        #region 历史数据查询（条件查询的sql语句）
        /// <summary>
        ///  返回一个dataTable,具体的历史数据Sql语句需要加上
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDataTable1(string sql)
        {
            #region
            // No mapping is done, so the caller reads the columns by name itself, and any column
            // set the query returns is accepted.
            return SqlHelper.ExecuteDataTable(sql);
            #endregion
        }

        /// <summary>
        /// 获取历史数据方法2 Oracle数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDataTable11(string sql)
        {
            #region
            // Oracle counterpart of GetDataTable1; it likewise returns the table unmapped.
            return OracleHelper.ExecuteDataTable(sql);
            #endregion
        }
        #endregion

    }
}
