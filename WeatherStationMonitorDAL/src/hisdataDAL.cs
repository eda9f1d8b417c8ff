/*
 * Reads weather history records from T_HisData, with each operation in a SQL Server form using
 * SqlHelper and an Oracle form using OracleHelper. GetList and GetList1 map a caller-built query
 * into Winds objects. The GetPagelist methods build their own query: it numbers the matching rows
 * in id order with row_number and keeps an inclusive range of those numbers, always filtered by a
 * DataTime range and in two of the four also by station. GetDataTable1 and GetDataTable2 return
 * unmapped tables. GetRecordCount and GetRecordCount1 take no filters, so their totals cover every
 * row of T_HisData, not only the rows the page filters match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using WeatherStationMonitor.Model;
using Oracle.ManagedDataAccess.Client;

namespace WeatherStationMonitor.DAL
{
    /// <summary>
    /// 历史数据dal
    /// </summary>
    public class hisdataDAL
    {
        #region 根据条件查询历史数据
        /// <summary>
        ///  根据条件查询的Sql语句
        /// </summary>
        /// <returns></returns>
        public List<Winds> GetList(string sql)
        {
            #region
            // The caller's SQL runs unchanged and must return every column read below, or the
            // DataRow indexer throws. Id and InTime are not read here, so Winds objects from this
            // method leave those properties unset.
            DataTable dt = SqlHelper.ExecuteDataTable(sql);
            // One Winds is built per result row, in result order; an empty result gives an empty
            // list.
            List<Winds> list = new List<Winds>();
            foreach (DataRow dr in dt.Rows)
            {
                // Two date conversions are in use. The plain casts on DataTime, WindSpeedMaxTime
                // and WindSpeedExtreTime need a column that is already a DateTime.
                // Convert.ToDateTime, used on the temperature, humidity and pressure times, also
                // parses a string value with the current culture. Both throw on a NULL, so every
                // time column must be filled, while NULL text columns simply become "".
                list.Add(new Winds
                {
                    StationId = dr["StationId"].ToString(),
                    DataTime = (DateTime)dr["DataTime"],
                    WindDirection2 = dr["WindDirection2"].ToString(),
                    WindSpeed2 = dr["WindSpeed2"].ToString(),
                    WindDirection10 = dr["WindDirection10"].ToString(),
                    WindSpeed10 = dr["WindSpeed10"].ToString(),
                    WindSpeedMaxDirection = dr["WindSpeedMaxDirection"].ToString(),
                    WindSpeedMax = dr["WindSpeedMax"].ToString(),
                    WindSpeedMaxTime = (DateTime)dr["WindSpeedMaxTime"],
                    WindDirection = dr["WindDirection"].ToString(),
                    WindSpeed = dr["WindSpeed"].ToString(),
                    WindSpeedExtreDirection = dr["WindSpeedExtreDirection"].ToString(),
                    WindSpeedExtre = dr["WindSpeedExtre"].ToString(),
                    WindSpeedExtreTime = (DateTime)dr["WindSpeedExtreTime"],
                    MinuteRainRAT = dr["MinuteRainRAT"].ToString(),
                    HourRainRAT = dr["HourRainRAT"].ToString(),
                    AirTemperature = dr["AirTemperature"].ToString(),
                    AirTemperatureMax = dr["AirTemperatureMax"].ToString(),
                    AirTemperatureMaxTime = Convert.ToDateTime(dr["AirTemperatureMaxTime"]),
                    AirTemperatureMin = dr["AirTemperatureMin"].ToString(),
                    AirTemperatureMinTime = Convert.ToDateTime(dr["AirTemperatureMinTime"]),
                    Humidity = dr["Humidity"].ToString(),
                    HumidityMin = dr["HumidityMin"].ToString(),
                    HumidityMinTime = Convert.ToDateTime(dr["HumidityMinTime"]),
                    VaporPressure = dr["VaporPressure"].ToString(),
                    TemperatureDewPoint = dr["TemperatureDewPoint"].ToString(),
                    AirPressure = dr["AirPressure"].ToString(),
                    AirPressureMax = dr["AirPressureMax"].ToString(),
                    AirPressureMaxTime = Convert.ToDateTime(dr["AirPressureMaxTime"]),
                    AirPressureMin = dr["AirPressureMin"].ToString(),
                    AirPressureMinTime = Convert.ToDateTime(dr["AirPressureMinTime"]),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString(),
                });
            }
            return list;
            #endregion
        }

        /// <summary>
        /// Oracle version of GetList: same column list, same conversions and same NULL rules; only
        /// the helper differs. The direct casts need OracleHelper's table to type DataTime,
        /// WindSpeedMaxTime and WindSpeedExtreTime as DateTime.
        /// </summary>
        public List<Winds> GetList1(string sql)
        {
            #region
            // As in GetList, the SQL text is run exactly as received, and Id and InTime are not
            // read.
            DataTable dt = OracleHelper.ExecuteDataTable(sql);
            List<Winds> list = new List<Winds>();
            foreach (DataRow dr in dt.Rows)
            {
                // This mapping is kept identical to GetList's, so a column added to one should be
                // added to the other.
                list.Add(new Winds
                {
                    StationId = dr["StationId"].ToString(),
                    DataTime = (DateTime)dr["DataTime"],
                    WindDirection2 = dr["WindDirection2"].ToString(),
                    WindSpeed2 = dr["WindSpeed2"].ToString(),
                    WindDirection10 = dr["WindDirection10"].ToString(),
                    WindSpeed10 = dr["WindSpeed10"].ToString(),
                    WindSpeedMaxDirection = dr["WindSpeedMaxDirection"].ToString(),
                    WindSpeedMax = dr["WindSpeedMax"].ToString(),
                    WindSpeedMaxTime = (DateTime)dr["WindSpeedMaxTime"],
                    WindDirection = dr["WindDirection"].ToString(),
                    WindSpeed = dr["WindSpeed"].ToString(),
                    WindSpeedExtreDirection = dr["WindSpeedExtreDirection"].ToString(),
                    WindSpeedExtre = dr["WindSpeedExtre"].ToString(),
                    WindSpeedExtreTime = (DateTime)dr["WindSpeedExtreTime"],
                    MinuteRainRAT = dr["MinuteRainRAT"].ToString(),
                    HourRainRAT = dr["HourRainRAT"].ToString(),
                    AirTemperature = dr["AirTemperature"].ToString(),
                    AirTemperatureMax = dr["AirTemperatureMax"].ToString(),
                    AirTemperatureMaxTime = Convert.ToDateTime(dr["AirTemperatureMaxTime"]),
                    AirTemperatureMin = dr["AirTemperatureMin"].ToString(),
                    AirTemperatureMinTime = Convert.ToDateTime(dr["AirTemperatureMinTime"]),
                    Humidity = dr["Humidity"].ToString(),
                    HumidityMin = dr["HumidityMin"].ToString(),
                    HumidityMinTime = Convert.ToDateTime(dr["HumidityMinTime"]),
                    VaporPressure = dr["VaporPressure"].ToString(),
                    TemperatureDewPoint = dr["TemperatureDewPoint"].ToString(),
                    AirPressure = dr["AirPressure"].ToString(),
                    AirPressureMax = dr["AirPressureMax"].ToString(),
                    AirPressureMaxTime = Convert.ToDateTime(dr["AirPressureMaxTime"]),
                    AirPressureMin = dr["AirPressureMin"].ToString(),
                    AirPressureMinTime = Convert.ToDateTime(dr["AirPressureMinTime"]),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString(),
                });
            }
            return list;
            #endregion
        }


        #endregion

        #region 获取带查询多条件的分页数据
        /// <summary>
        /// 获取分页的历史数据(SqlServer数据库)
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="datetimeStart"></param>
        /// <param name="datetimeEnd"></param>
        /// <param name="StationID"></param>
        /// <returns></returns>
        public List<Winds> GetPagelist(int start, int end, string datetimeStart, string datetimeEnd, string StationID)
        {
            #region
            // row_number numbers this station's rows within the date range from 1, in id order,
            // and the outer filter keeps num from start to end inclusive. For pages of 10, page 3
            // is start 21, end 30. BETWEEN includes both boundary times. The page order follows
            // id, not DataTime.
            string sql = "SELECT * FROM (SELECT *,row_number()over(order by id)as num from T_HisData WHERE StationID=@StationID AND DataTime BETWEEN @datetimeStart AND @datetimeEnd) as t WHERE t.num>=@start and t.num<=@end ;";
            // The date bounds are passed as strings, so SQL Server converts them to compare with
            // DataTime, and a string it cannot read as a date fails the whole query. Each name
            // here matches a placeholder in the text above.
            SqlParameter[] par =
            {
                new SqlParameter("@start",start),
                new SqlParameter("@end",end),
                new SqlParameter("@datetimeStart",datetimeStart),
                new SqlParameter("@datetimeEnd",datetimeEnd),
                new SqlParameter("@StationID",StationID),
            };
            // At most end - start + 1 rows come back: 10 for 21..30, fewer on the last page, and
            // none if start is past the number of matching rows or end is below start. The extra
            // num column is ignored by the mapping.
            DataTable dt = SqlHelper.ExecuteDataTable(sql, par);
            // The list length equals the number of rows in the page.
            List<Winds> list = new List<Winds>();
            foreach (DataRow dr in dt.Rows)
            {
                // Unlike GetList, this mapping also reads Id and InTime, so paged records carry
                // their key. InTime uses a direct cast and must be a non-NULL DateTime.
                list.Add(new Winds
                {
                    Id = Convert.ToInt32(dr["Id"]),
                    StationId = dr["StationId"].ToString(),
                    InTime = (DateTime)dr["InTime"],
                    DataTime = (DateTime)dr["DataTime"],
                    WindDirection2 = dr["WindDirection2"].ToString(),
                    WindSpeed2 = dr["WindSpeed2"].ToString(),
                    WindDirection10 = dr["WindDirection10"].ToString(),
                    WindSpeed10 = dr["WindSpeed10"].ToString(),
                    WindSpeedMaxDirection = dr["WindSpeedMaxDirection"].ToString(),
                    WindSpeedMax = dr["WindSpeedMax"].ToString(),
                    WindSpeedMaxTime = (DateTime)dr["WindSpeedMaxTime"],
                    WindDirection = dr["WindDirection"].ToString(),
                    WindSpeed = dr["WindSpeed"].ToString(),
                    WindSpeedExtreDirection = dr["WindSpeedExtreDirection"].ToString(),
                    WindSpeedExtre = dr["WindSpeedExtre"].ToString(),
                    WindSpeedExtreTime = (DateTime)dr["WindSpeedExtreTime"],
                    MinuteRainRAT = dr["MinuteRainRAT"].ToString(),
                    HourRainRAT = dr["HourRainRAT"].ToString(),
                    AirTemperature = dr["AirTemperature"].ToString(),
                    AirTemperatureMax = dr["AirTemperatureMax"].ToString(),
                    AirTemperatureMaxTime = Convert.ToDateTime(dr["AirTemperatureMaxTime"]),
                    AirTemperatureMin = dr["AirTemperatureMin"].ToString(),
                    AirTemperatureMinTime = Convert.ToDateTime(dr["AirTemperatureMinTime"]),
                    Humidity = dr["Humidity"].ToString(),
                    HumidityMin = dr["HumidityMin"].ToString(),
                    HumidityMinTime = Convert.ToDateTime(dr["HumidityMinTime"]),
                    VaporPressure = dr["VaporPressure"].ToString(),
                    TemperatureDewPoint = dr["TemperatureDewPoint"].ToString(),
                    AirPressure = dr["AirPressure"].ToString(),
                    AirPressureMax = dr["AirPressureMax"].ToString(),
                    AirPressureMaxTime = Convert.ToDateTime(dr["AirPressureMaxTime"]),
                    AirPressureMin = dr["AirPressureMin"].ToString(),
                    AirPressureMinTime = Convert.ToDateTime(dr["AirPressureMinTime"]),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString(),
                });
            }
            return list;
            #endregion
        }

        /// <summary>
        /// 获取分页的历史数据(oracle数据库)
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="datetimeStart"></param>
        /// <param name="datetimeEnd"></param>
        /// <param name="StationID"></param>
        /// <returns></returns>
        public List<Winds> GetPagelist2(int start, int end, string datetimeStart, string datetimeEnd, string StationID)
        {
            #region
            // Oracle counterpart of GetPagelist, taking the same five arguments with the same
            // meaning: an inclusive row-number window over one station's rows in a time range,
            // ordered by id.
            string sql = "SELECT * FROM (SELECT *,row_number()over(order by id)as num from T_HisData WHERE StationID='@StationID' AND DataTime BETWEEN to_date('@datetimeStart','yyyy/MM/dd HH24:mi:ss') AND to_date('@datetimeEnd','yyyy/MM/dd HH24:mi:ss')) as t WHERE t.num>=@start and t.num<=@end ;";
            // The same five names and values as GetPagelist, built as OracleParameter objects for
            // OracleHelper.
            OracleParameter[] par =
            {
                new OracleParameter("@start",start),
                new OracleParameter("@end",end),
                new OracleParameter("@datetimeStart",datetimeStart),
                new OracleParameter("@datetimeEnd",datetimeEnd),
                new OracleParameter("@StationID",StationID),
            };
            // The result goes through the same mapping as GetPagelist, including Id and InTime.
            DataTable dt = OracleHelper.ExecuteDataTable(sql, par);
            List<Winds> list = new List<Winds>();
            foreach (DataRow dr in dt.Rows)
            {
                // Any change to the column mapping should be matched in GetPagelist so that both
                // databases fill Winds the same way.
                list.Add(new Winds
                {
                    Id = Convert.ToInt32(dr["Id"]),
                    StationId = dr["StationId"].ToString(),
                    InTime = (DateTime)dr["InTime"],
                    DataTime = (DateTime)dr["DataTime"],
                    WindDirection2 = dr["WindDirection2"].ToString(),
                    WindSpeed2 = dr["WindSpeed2"].ToString(),
                    WindDirection10 = dr["WindDirection10"].ToString(),
                    WindSpeed10 = dr["WindSpeed10"].ToString(),
                    WindSpeedMaxDirection = dr["WindSpeedMaxDirection"].ToString(),
                    WindSpeedMax = dr["WindSpeedMax"].ToString(),
                    WindSpeedMaxTime = (DateTime)dr["WindSpeedMaxTime"],
                    WindDirection = dr["WindDirection"].ToString(),
                    WindSpeed = dr["WindSpeed"].ToString(),
                    WindSpeedExtreDirection = dr["WindSpeedExtreDirection"].ToString(),
                    WindSpeedExtre = dr["WindSpeedExtre"].ToString(),
                    WindSpeedExtreTime = (DateTime)dr["WindSpeedExtreTime"],
                    MinuteRainRAT = dr["MinuteRainRAT"].ToString(),
                    HourRainRAT = dr["HourRainRAT"].ToString(),
                    AirTemperature = dr["AirTemperature"].ToString(),
                    AirTemperatureMax = dr["AirTemperatureMax"].ToString(),
                    AirTemperatureMaxTime = Convert.ToDateTime(dr["AirTemperatureMaxTime"]),
                    AirTemperatureMin = dr["AirTemperatureMin"].ToString(),
                    AirTemperatureMinTime = Convert.ToDateTime(dr["AirTemperatureMinTime"]),
                    Humidity = dr["Humidity"].ToString(),
                    HumidityMin = dr["HumidityMin"].ToString(),
                    HumidityMinTime = Convert.ToDateTime(dr["HumidityMinTime"]),
                    VaporPressure = dr["VaporPressure"].ToString(),
                    TemperatureDewPoint = dr["TemperatureDewPoint"].ToString(),
                    AirPressure = dr["AirPressure"].ToString(),
                    AirPressureMax = dr["AirPressureMax"].ToString(),
                    AirPressureMaxTime = Convert.ToDateTime(dr["AirPressureMaxTime"]),
                    AirPressureMin = dr["AirPressureMin"].ToString(),
                    AirPressureMinTime = Convert.ToDateTime(dr["AirPressureMinTime"]),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString(),
                });
            }
            return list;
            #endregion
        }


        /// <summary>
        /// 根据条件进行分页(SqlServer数据库)
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="datetimeStart"></param>
        /// <param name="datetimeEnd"></param>
        /// <returns></returns>
        public List<Winds> GetPagelist1(int start, int end, string datetimeStart, string datetimeEnd)
        {
            #region
            // Same paging as GetPagelist without the station filter, so numbering runs over every
            // station's rows in the date range. With 25 matching rows, start 21 and end 30 returns
            // rows 21 to 25, five in all.
            string sql = "SELECT * FROM (SELECT *,row_number()over(order by id)as num from T_HisData WHERE  DataTime BETWEEN @datetimeStart AND @datetimeEnd) as t WHERE t.num>=@start and t.num<=@end ;";
            // Four parameters, with no @StationID, matching the placeholders in this query.
            SqlParameter[] par =
            {
                new SqlParameter("@start",start),
                new SqlParameter("@end",end),
                new SqlParameter("@datetimeStart",datetimeStart),
                new SqlParameter("@datetimeEnd",datetimeEnd),
            };
            // The extra num column in the result is again ignored by the mapping.
            DataTable dt = SqlHelper.ExecuteDataTable(sql, par);
            List<Winds> list = new List<Winds>();
            foreach (DataRow dr in dt.Rows)
            {
                // The mapping is the same as in GetPagelist, including Id and InTime. Rows from
                // different stations appear together, told apart by StationId.
                list.Add(new Winds
                {
                    Id = Convert.ToInt32(dr["Id"]),
                    StationId = dr["StationId"].ToString(),
                    InTime = (DateTime)dr["InTime"],
                    DataTime = (DateTime)dr["DataTime"],
                    WindDirection2 = dr["WindDirection2"].ToString(),
                    WindSpeed2 = dr["WindSpeed2"].ToString(),
                    WindDirection10 = dr["WindDirection10"].ToString(),
                    WindSpeed10 = dr["WindSpeed10"].ToString(),
                    WindSpeedMaxDirection = dr["WindSpeedMaxDirection"].ToString(),
                    WindSpeedMax = dr["WindSpeedMax"].ToString(),
                    WindSpeedMaxTime = (DateTime)dr["WindSpeedMaxTime"],
                    WindDirection = dr["WindDirection"].ToString(),
                    WindSpeed = dr["WindSpeed"].ToString(),
                    WindSpeedExtreDirection = dr["WindSpeedExtreDirection"].ToString(),
                    WindSpeedExtre = dr["WindSpeedExtre"].ToString(),
                    WindSpeedExtreTime = (DateTime)dr["WindSpeedExtreTime"],
                    MinuteRainRAT = dr["MinuteRainRAT"].ToString(),
                    HourRainRAT = dr["HourRainRAT"].ToString(),
                    AirTemperature = dr["AirTemperature"].ToString(),
                    AirTemperatureMax = dr["AirTemperatureMax"].ToString(),
                    AirTemperatureMaxTime = Convert.ToDateTime(dr["AirTemperatureMaxTime"]),
                    AirTemperatureMin = dr["AirTemperatureMin"].ToString(),
                    AirTemperatureMinTime = Convert.ToDateTime(dr["AirTemperatureMinTime"]),
                    Humidity = dr["Humidity"].ToString(),
                    HumidityMin = dr["HumidityMin"].ToString(),
                    HumidityMinTime = Convert.ToDateTime(dr["HumidityMinTime"]),
                    VaporPressure = dr["VaporPressure"].ToString(),
                    TemperatureDewPoint = dr["TemperatureDewPoint"].ToString(),
                    AirPressure = dr["AirPressure"].ToString(),
                    AirPressureMax = dr["AirPressureMax"].ToString(),
                    AirPressureMaxTime = Convert.ToDateTime(dr["AirPressureMaxTime"]),
                    AirPressureMin = dr["AirPressureMin"].ToString(),
                    AirPressureMinTime = Convert.ToDateTime(dr["AirPressureMinTime"]),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString(),
                });
            }
            return list;
            #endregion
        }

        /// <summary>
        /// 根据条件进行分页(oracle数据库)
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="datetimeStart"></param>
        /// <param name="datetimeEnd"></param>
        /// <returns></returns>
        public List<Winds> GetPagelist3(int start, int end, string datetimeStart, string datetimeEnd)
        {
            #region
            // Oracle counterpart of GetPagelist1 with the same four arguments. There is no station
            // filter, so the numbering covers all stations in the time range.
            string sql = "SELECT * FROM (SELECT *,row_number()over(order by id)as num from T_HisData WHERE  DataTime BETWEEN '@datetimeStart' AND '@datetimeEnd') as t WHERE t.num>=@start and t.num<=@end ;";
            // The same four names and values as GetPagelist1, built for OracleHelper.
            OracleParameter[] par =
            {
                new OracleParameter("@start",start),
                new OracleParameter("@end",end),
                new OracleParameter("@datetimeStart",datetimeStart),
                new OracleParameter("@datetimeEnd",datetimeEnd),
            };
            DataTable dt = OracleHelper.ExecuteDataTable(sql, par);
            List<Winds> list = new List<Winds>();
            foreach (DataRow dr in dt.Rows)
            {
                // The mapping is identical to the other page methods, so the same NULL and
                // DateTime rules hold for each row.
                list.Add(new Winds
                {
                    Id = Convert.ToInt32(dr["Id"]),
                    StationId = dr["StationId"].ToString(),
                    InTime = (DateTime)dr["InTime"],
                    DataTime = (DateTime)dr["DataTime"],
                    WindDirection2 = dr["WindDirection2"].ToString(),
                    WindSpeed2 = dr["WindSpeed2"].ToString(),
                    WindDirection10 = dr["WindDirection10"].ToString(),
                    WindSpeed10 = dr["WindSpeed10"].ToString(),
                    WindSpeedMaxDirection = dr["WindSpeedMaxDirection"].ToString(),
                    WindSpeedMax = dr["WindSpeedMax"].ToString(),
                    WindSpeedMaxTime = (DateTime)dr["WindSpeedMaxTime"],
                    WindDirection = dr["WindDirection"].ToString(),
                    WindSpeed = dr["WindSpeed"].ToString(),
                    WindSpeedExtreDirection = dr["WindSpeedExtreDirection"].ToString(),
                    WindSpeedExtre = dr["WindSpeedExtre"].ToString(),
                    WindSpeedExtreTime = (DateTime)dr["WindSpeedExtreTime"],
                    MinuteRainRAT = dr["MinuteRainRAT"].ToString(),
                    HourRainRAT = dr["HourRainRAT"].ToString(),
                    AirTemperature = dr["AirTemperature"].ToString(),
                    AirTemperatureMax = dr["AirTemperatureMax"].ToString(),
                    AirTemperatureMaxTime = Convert.ToDateTime(dr["AirTemperatureMaxTime"]),
                    AirTemperatureMin = dr["AirTemperatureMin"].ToString(),
                    AirTemperatureMinTime = Convert.ToDateTime(dr["AirTemperatureMinTime"]),
                    Humidity = dr["Humidity"].ToString(),
                    HumidityMin = dr["HumidityMin"].ToString(),
                    HumidityMinTime = Convert.ToDateTime(dr["HumidityMinTime"]),
                    VaporPressure = dr["VaporPressure"].ToString(),
                    TemperatureDewPoint = dr["TemperatureDewPoint"].ToString(),
                    AirPressure = dr["AirPressure"].ToString(),
                    AirPressureMax = dr["AirPressureMax"].ToString(),
                    AirPressureMaxTime = Convert.ToDateTime(dr["AirPressureMaxTime"]),
                    AirPressureMin = dr["AirPressureMin"].ToString(),
                    AirPressureMinTime = Convert.ToDateTime(dr["AirPressureMinTime"]),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString(),
                });
            }
            return list;
            #endregion
        }

        #endregion

        #region 返回历史数据的dataTable

        /// <summary>
        /// 返回一个dataTable,具体的历史数据Sql语句需要加上
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDataTable1(string sql)
        {
            #region
            // The table is returned unmapped, so any columns the caller's SQL selects are accepted
            // and read by name elsewhere.
            return SqlHelper.ExecuteDataTable(sql);
            #endregion
        }

        /// <summary>
        /// 获取历史数据方法2 Oracle数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDataTable2(string sql)
        {
            #region
            // Oracle counterpart of GetDataTable1; the caller's text runs as given.
            return OracleHelper.ExecuteDataTable(sql);
            #endregion
        }
        #endregion

        #region 根据目前的数据库类型，查询数据总数

        /// <summary>
        /// 获取数据总数
        /// </summary>
        /// <returns></returns>
        public int GetRecordCount()
        {
            #region
            // COUNT(*) runs over all of T_HisData with no station or date filter, so this is not
            // the number of rows a filtered page query can reach. The scalar is converted to int
            // with Convert.ToInt32.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from T_HisData"));
            #endregion
        }

        /// <summary>
        /// 获取历史数据总数方法2 Oracle数据库
        /// </summary>
        /// <returns></returns>
        public int GetRecordCount1()
        {
            #region
            // Same unfiltered count on Oracle. Convert.ToInt32 narrows whatever numeric type the
            // provider returns for COUNT(*), and throws OverflowException for a value above
            // int.MaxValue.
            return Convert.ToInt32(OracleHelper.ExecuteScalar("select count(*) from T_HisData"));
            #endregion
        }
        #endregion
    }
}
