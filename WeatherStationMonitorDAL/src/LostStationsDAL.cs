/*
 * Turns the result of a caller-built query into LostStations objects, running it on SQL Server in
 * GetList or on Oracle in GetList1. The caller writes the whole SQL text, including its
 * conditions; these methods only execute it and copy thirteen named columns from each row. Any
 * query passed in must select all of those columns, or the DataRow indexer throws on the first one
 * that is missing.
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
    /// lost_0和lost_2表的dal
    /// </summary>
    public class LostStationsDAL
    {
        #region 按条件查询pagestatus页面的表格数据
        /// <summary>
        /// 根据条件查询的Sql语句
        /// </summary>
        /// <returns></returns>
        public List<LostStations> GetList(string sql)
        {
            #region
            // The text runs exactly as given. Rows are copied in result order, and zero rows give
            // an empty list.
            DataTable dt = SqlHelper.ExecuteDataTable(sql);
            List<LostStations> list = new List<LostStations>();
            foreach (DataRow dr in dt.Rows)
            {
                // DataTime is cast directly, so that column must already hold a DateTime, and a
                // NULL there throws. The text columns turn a NULL into "" through DBNull's
                // ToString. The StationID column is stored in the property spelled StataionID.
                list.Add(new LostStations
                {
                    ID = Convert.ToInt32(dr["Id"]),
                    DataTime = (DateTime)dr["DataTime"],
                    StataionID = dr["StationID"].ToString(),
                    Voltage = dr["Voltage"].ToString(),
                    InstantStatus = dr["InstantStatus"].ToString(),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    MechPosition = dr["MechPosition"].ToString(),
                    RescueName = dr["RescueName"].ToString(),
                    RescueIPhone = dr["RescueIPhone"].ToString(),
                    DtuSIM = dr["DtuSIM"].ToString(),
                    NportIPPort = dr["NportIPPort"].ToString(),
                    StationName = dr["StationName"].ToString(),
                    DTUSign = dr["DTUSign"].ToString(),
                });
            }
            return list;
            #endregion
        }

        /// <summary>
        /// 根据条件查询的sql语句，(独立Oracle数据库)
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public List<LostStations> GetList1(string sql)
        {
            #region
            // Oracle counterpart of GetList with the identical column mapping and NULL rules. The
            // direct cast on DataTime needs OracleHelper's table to type that column as DateTime.
            DataTable dt = OracleHelper.ExecuteDataTable(sql);
            List<LostStations> list = new List<LostStations>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new LostStations
                {
                    ID = Convert.ToInt32(dr["Id"]),
                    DataTime = (DateTime)dr["DataTime"],
                    StataionID = dr["StationID"].ToString(),
                    Voltage = dr["Voltage"].ToString(),
                    InstantStatus = dr["InstantStatus"].ToString(),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    MechPosition = dr["MechPosition"].ToString(),
                    RescueName = dr["RescueName"].ToString(),
                    RescueIPhone = dr["RescueIPhone"].ToString(),
                    DtuSIM = dr["DtuSIM"].ToString(),
                    NportIPPort = dr["NportIPPort"].ToString(),
                    StationName = dr["StationName"].ToString(),
                    DTUSign = dr["DTUSign"].ToString(),
                });
            }
            return list;
            #endregion
        }
        #endregion

    }
}
