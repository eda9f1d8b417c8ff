/*
 * Reads the live-data table T_LiveData and turns each row into a Winds object, from SQL Server
 * through SqlHelper or from Oracle through OracleHelper. GetList and GetListMore also map the
 * rain, temperature, humidity and pressure columns. GetList(string) and both GetList1 overloads
 * map only the wind, time, endpoint and voltage columns and leave the other Winds properties
 * unset. Every mapper reads columns by name, so a result set that lacks a mapped column makes the
 * DataRow indexer throw. GetDataTable1 and GetDataTable2 return a raw DataTable for SQL built by
 * the caller, one for each database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WeatherStationMonitor.Model;
using System.Data;
using System.Data.SqlClient;
using WeatherStationMonitor.DAL;
using Oracle.ManagedDataAccess.Client;

namespace WeatherStationMonitor.DAL
{
    /// <summary>
    /// Holds no fields; each method runs its own query, so one instance can be shared or a new one
    /// created per call.
    /// </summary>
    public class RealTimeDataDAL
    {
       



        //获得实时数据表
        public List<Winds> GetList()
        {
            // Reads every row with no filter or ordering, so the list follows whatever order the
            // database returns.
            DataTable dt = SqlHelper.ExecuteDataTable("select * from T_LiveData  ");

            List<Winds> list = new List<Winds>();


            foreach (DataRow dr in dt.Rows)
            {
                // ToString turns a NULL text cell (DBNull) into an empty string, so string
                // properties are never null. Convert.ToInt32, the (DateTime) casts and
                // Convert.ToDateTime all throw on DBNull, so one NULL in Id or in any time column
                // aborts the whole call. A direct cast also needs the cell to hold a DateTime
                // already, while Convert.ToDateTime will parse a text cell holding a date.
                Winds model = new Winds()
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
                    WindSpeedExtreTime = (DateTime)dr["WindSpeedExtreTime"],
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString()
                };
                list.Add(model);
            }

            // A table with no rows gives an empty list, not null.
            return list;
        }

        //获得实时数据表
        public List<Winds> GetList1()
        {
            // Same unfiltered query as GetList, but it runs on Oracle through OracleHelper, which
            // takes its connection string from the ORCconnStr configuration entry.
            DataTable dt = OracleHelper.ExecuteDataTable("select * from T_LiveData  ");

            List<Winds> list = new List<Winds>();


            foreach (DataRow dr in dt.Rows)
            {
                // Fills only the wind, time, endpoint and voltage columns; the rain, temperature,
                // humidity and pressure properties are not set here, even though GetList sets them
                // for the same table.
                Winds model = new Winds()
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
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString()
                };
                list.Add(model);
            }

            return list;
        }


        /// <summary>
        /// 根据设备ID查询
        /// </summary>
        /// <param name="StationID"></param>
        /// <returns></returns>
        public List<Winds> GetList(string StationID)
        {
            // A null StationID is replaced by an empty string, so the parameter always holds a
            // string, and a null ID matches only rows whose StationID is empty.
            DataTable dt = SqlHelper.ExecuteDataTable("select * from T_LiveData where  StationID=@StationID;", new SqlParameter("@StationID", StationID ?? string.Empty));



            List<Winds> list = new List<Winds>();

            foreach (DataRow dr in dt.Rows)
            {
                // Uses the same reduced column set as the Oracle GetList1, so only wind, time,
                // endpoint and voltage are filled.
                Winds model = new Winds()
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
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString()
                };
                list.Add(model);
            }

            return list;
        }








        /// <summary>
        /// 根据设备ID查询更多的数据
        /// </summary>
        /// <param name="StationID"></param>
        /// <returns></returns>
        public List<Winds> GetListMore(string StationID)
        {
            // Uses the same filter as GetList(string); the two methods differ only in how many
            // columns are mapped below.
            DataTable dt = SqlHelper.ExecuteDataTable("select * from T_LiveData where  StationID=@StationID;", new SqlParameter("@StationID", StationID ?? string.Empty));



            List<Winds> list = new List<Winds>();

            foreach (DataRow dr in dt.Rows)
            {
                // Maps everything GetList does plus MechPosition and StationName. If the result
                // set lacks either column, the DataRow indexer throws ArgumentException, so this
                // method relies on T_LiveData having both columns.
                Winds model = new Winds()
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
                    MechPosition = dr["MechPosition"].ToString(),
                    StationName = dr["StationName"].ToString(),
                    WindSpeedExtreTime = (DateTime)dr["WindSpeedExtreTime"],
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString()
                };
                list.Add(model);
            }

            return list;
        }




        /// <summary>
        /// 根据设备ID查询
        /// </summary>
        /// <param name="StationID"></param>
        /// <returns></returns>
        public List<Winds> GetList1(string StationID)
        {
            // Oracle marks the bind variable with a colon while the parameter name has none. The
            // statement has no trailing semicolon, which Oracle rejects in command text. With a
            // single parameter, ODP.NET's default positional binding gives the same result as
            // binding by name.
            DataTable dt = OracleHelper.ExecuteDataTable("select * from T_LiveData where  StationID=:StationID", new OracleParameter("StationID", StationID ?? string.Empty));



            List<Winds> list = new List<Winds>();

            foreach (DataRow dr in dt.Rows)
            {
                // Matches GetList(string) column for column, so a lookup by ID returns equally
                // filled objects from Oracle and from SQL Server.
                Winds model = new Winds()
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
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    Voltage = dr["Voltage"].ToString()
                };
                list.Add(model);
            }

            return list;
        }









        /// <summary>
        /// Runs the given text unchanged on SQL Server with no parameters, so any values must
        /// already be written into the string.
        /// </summary>
        public DataTable GetDataTable1(string sql)//sql是从dal传过来的查询字符串
        {
            return SqlHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// The Oracle counterpart of GetDataTable1, run through OracleHelper.ExecuteDataTable with
        /// an empty parameter array.
        /// </summary>
        public DataTable GetDataTable2(string sql)//sql是从dal传过来的查询字符串
        {
            return OracleHelper.ExecuteDataTable(sql);
        }



    }
}
