/*
 * Maps Stations model objects to and from database rows in two stores. The methods without a
 * suffix go through SqlHelper to SQL Server with @ placeholders, and most of them work on the
 * T_Stations table. The methods ending in 1 go through OracleHelper with : placeholders and work
 * on the Stations1 table. Reads turn each DataRow into a Stations object, with every text column
 * copied through ToString. Writes build one parameter per column, passing string values through
 * SqlNull so that a missing value is sent as an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using WeatherStationMonitor.Model;
using Oracle.ManagedDataAccess.Client;

namespace WeatherStationMonitor.DAL
{
    /// <summary>
    /// 对数据库数据操作实现
    /// </summary>
    public class StationsDAL
    {
        /// <summary>
        /// 查找指定ID的数据列表，返回类对象列表
        /// </summary>
        /// <returns>类对象列表</returns>
        public List<Stations> GetList(string StationID)
        {
            // This SQL Server query reads Stations1, not T_Stations. A null or empty StationID
            // becomes '' through SqlNull, so it matches only rows whose StationID is an empty
            // string.
            DataTable dt = SqlHelper.ExecuteDataTable("select * from Stations1 where  StationID=@StationID;", new SqlParameter("@StationID", SqlNull(StationID)));
            List<Stations> list = new List<Stations>();
            // ToString on a DBNull cell yields "", so null text columns arrive as empty strings.
            // Convert.ToInt32 throws on a DBNull Id. The row must also have a DTUSignIP column, or
            // the indexer throws.
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new Stations()
                {
                    ID = Convert.ToInt32(dr["Id"]),
                    StationID = dr["StationID"].ToString(),
                    StationName = dr["StationName"].ToString(),
                    StationType = dr["StationType"].ToString(),
                    Longitude = dr["Longitude"].ToString(),
                    Latitude = dr["Latitude"].ToString(),
                    MechPosition = dr["MechPosition"].ToString(),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    DTUSign = dr["DTUSignIP"].ToString(),
                    RescueName = dr["RescueName"].ToString(),
                    RescueIPhone = dr["RescueIPhone"].ToString(),
                    DtuSIM = dr["DtuSIM"].ToString(),
                });
            }
            return list;
        }

        /// <summary>
        /// Oracle counterpart of the query above, with the same column mapping, including the
        /// DTUSignIP column.
        /// </summary>
        public List<Stations> GetList1(string StationID)
        {
            DataTable dt = OracleHelper.ExecuteDataTable("select * from Stations1 where  StationID=:StationID", new OracleParameter(":StationID", SqlNull(StationID)));
            List<Stations> list = new List<Stations>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new Stations()
                {
                    ID = Convert.ToInt32(dr["Id"]),
                    StationID = dr["StationID"].ToString(),
                    StationName = dr["StationName"].ToString(),
                    StationType = dr["StationType"].ToString(),
                    Longitude = dr["Longitude"].ToString(),
                    Latitude = dr["Latitude"].ToString(),
                    MechPosition = dr["MechPosition"].ToString(),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    DTUSign = dr["DTUSignIP"].ToString(),
                    RescueName = dr["RescueName"].ToString(),
                    RescueIPhone = dr["RescueIPhone"].ToString(),
                    DtuSIM = dr["DtuSIM"].ToString(),
                });
            }
            return list;
        }
        /// <summary>
        /// 查找所有数据，并返回类对象列表
        /// </summary>
        /// <returns>类对象列表</returns>
        public List<Stations> GetList()
        {
            // The LEFT JOIN takes RemoteEndPoint from T_LiveData. A station with no live row still
            // appears, with RemoteEndPoint as "", and a station with several matching live rows
            // appears once per match.
            string sql = "select T_Stations.Id,T_Stations.InTime,T_Stations.StationID,T_Stations.StationName,T_Stations.ModemID,T_Stations.StationType,"
            + "T_Stations.Longitude,T_Stations.Latitude,T_Stations.timeInterval,T_Stations.Altitude,T_Stations.MechPosition,T_LiveData.RemoteEndPoint,T_Stations.DTUSign,"
            + "T_Stations.RescueName,T_Stations.RescueIPhone,T_Stations.DtuSIM,T_Stations.NportIPPort from T_Stations  "
            + "LEFT JOIN  T_LiveData   ON T_Stations.StationID=T_LiveData.StationID; ";
            // No parameters are passed, so ExecuteDataTable gets an empty params array.
            DataTable dt = SqlHelper.ExecuteDataTable(sql);
            List<Stations> list = new List<Stations>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new Stations()
                {
                    ID = Convert.ToInt32(dr["Id"]),
                    StationID = dr["StationID"].ToString(),
                    StationName = dr["StationName"].ToString(),
                    StationType = dr["StationType"].ToString(),
                    Longitude = dr["Longitude"].ToString(),
                    Latitude = dr["Latitude"].ToString(),
                    MechPosition = dr["MechPosition"].ToString(),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    DTUSign = dr["DTUSign"].ToString(),
                    RescueName = dr["RescueName"].ToString(),
                    RescueIPhone = dr["RescueIPhone"].ToString(),
                    DtuSIM = dr["DtuSIM"].ToString(),
                    Altitude = dr["Altitude"].ToString(),
                });
            }
            return list;
        }

        /// <summary>
        /// Same shape as GetList() but against Stations1 joined with newestData_winds1 on
        /// StationID, so the same row-multiplying rule of the join applies.
        /// </summary>
        public List<Stations> GetList1()
        {
            string sql = "select Stations1.ID, Stations1.InTime,Stations1.StationID,Stations1.StationName,Stations1.ModemID,Stations1.StationType,"
                   + "Stations1.Longitude,Stations1.Latitude,Stations1.timeInterval,Stations1.Altitude,Stations1.MechPosition,newestData_winds1.RemoteEndPoint,Stations1.DTUSign,"
                   + "Stations1.RescueName,Stations1.RescueIPhone,Stations1.DtuSIM,Stations1.NportIPPort from Stations1  "
                   + "LEFT JOIN  newestData_winds1   ON Stations1.StationID=newestData_winds1.StationID ";
            DataTable dt = OracleHelper.ExecuteDataTable(sql);
            List<Stations> list = new List<Stations>();
            foreach (DataRow dr in dt.Rows)
            {
                // The Id column is selected but ID is not assigned, so every item keeps the
                // default value of that property.
                list.Add(new Stations()
                {
                    StationID = dr["StationID"].ToString(),
                    StationName = dr["StationName"].ToString(),
                    StationType = dr["StationType"].ToString(),
                    Longitude = dr["Longitude"].ToString(),
                    Latitude = dr["Latitude"].ToString(),
                    MechPosition = dr["MechPosition"].ToString(),
                    RemoteEndPoint = dr["RemoteEndPoint"].ToString(),
                    DTUSign = dr["DTUSign"].ToString(),
                    RescueName = dr["RescueName"].ToString(),
                    RescueIPhone = dr["RescueIPhone"].ToString(),
                    DtuSIM = dr["DtuSIM"].ToString(),
                    Altitude = dr["Altitude"].ToString(),
                });
            }
            return list;

        }


        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="stations">对象名</param>
        public int Addstations(Stations stations)
        {

            // Id is not in the column list, so its value is left to the table itself.
            // RemoteEndPoint is written to T_Stations here, while GetList() reads that field from
            // T_LiveData instead.
            string sql = @"insert into T_Stations(InTime,StationID,StationName,StationType,Longitude,Latitude,timeInterval,Altitude,MechPosition,RescueName,RescueIPhone,DtuSIM,DTUSign,RemoteEndPoint) 
                               values(@InTime,@StationID,@StationName,@StationType,@Longitude,@Latitude,@timeInterval,@Altitude,@MechPosition,@RescueName,@RescueIPhone,@DtuSIM,@DTUSign,@RemoteEndPoint)";
            // InTime goes in as its own value without SqlNull, because SqlNull accepts only
            // strings. Each other field is sent as "" when null or empty, so those columns get
            // empty strings rather than SQL NULL.
            SqlParameter[] pars = new SqlParameter[]
            {
              new SqlParameter("@InTime",stations.InTime),
               new SqlParameter("@StationID",SqlNull(stations.StationID)),
                new SqlParameter("@StationName",SqlNull(stations.StationName)),
                 new SqlParameter("@StationType",SqlNull(stations.StationType)),
                  new SqlParameter("@Longitude",SqlNull(stations.Longitude)),
                   new SqlParameter("@Latitude",SqlNull(stations.Latitude)),
                    new SqlParameter("@timeInterval",SqlNull(stations.timeInterval)),
                     new SqlParameter("@Altitude",SqlNull(stations.Altitude)),
                      new SqlParameter("@MechPosition",SqlNull(stations.MechPosition)),
                      new SqlParameter("@RescueName",SqlNull(stations.RescueName)),
                       new SqlParameter("@RescueIPhone",SqlNull(stations.RescueIPhone)),
                        new SqlParameter("@DtuSIM",SqlNull(stations.DtuSIM)),
                         new SqlParameter("@DTUSign",SqlNull(stations.DTUSign)),
                          new SqlParameter("@RemoteEndPoint",SqlNull(stations.RemoteEndPoint)),
                                    
            };
            // Returns the affected-row count from the null-tolerant ExecuteNonquery overload; any
            // database error propagates to the caller.
            return SqlHelper.ExecuteNonquery(sql, pars);
        }
        public int Addstations1(Stations stations)
        {
            // The Id comes from sequence SEQ_TB_STATIONS1. InTime arrives as text and is parsed by
            // to_date with the mask 'yyyy/MM/dd HH24:mi:ss', so it is written in that form.
            string sql = @"insert into Stations1(Id,InTime,StationID,StationName,StationType,Longitude,Latitude,timeInterval,Altitude,MechPosition,RescueName,RescueIPhone,DtuSIM,DTUSign)
                                                    values(SEQ_TB_STATIONS1.nextval,to_date(:InTime,'yyyy/MM/dd HH24:mi:ss'),:StationID,:StationName,:StationType,:Longitude,:Latitude,:timeInterval,:Altitude,:MechPosition,:RescueName,:RescueIPhone,:DtuSIM,:DTUSign)";
            // InvariantCulture keeps "/" as a literal slash, since a culture could substitute its
            // own date separator. HH gives the 24-hour hour that HH24 in the mask expects, so
            // 3:07:09 PM is sent as 15:07:09 and parsed back correctly.
            OracleParameter[] pars = new OracleParameter[]
            {
              new OracleParameter(":InTime",stations.InTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)),
               new OracleParameter(":StationID",SqlNull(stations.StationID)),
                new OracleParameter(":StationName",SqlNull(stations.StationName)),
                 new OracleParameter(":StationType",SqlNull(stations.StationType)),
                  new OracleParameter(":Longitude",SqlNull(stations.Longitude)),
                   new OracleParameter(":Latitude",SqlNull(stations.Latitude)),
                    new OracleParameter(":timeInterval",SqlNull(stations.timeInterval)),
                     new OracleParameter(":Altitude",SqlNull(stations.Altitude)),
                      new OracleParameter(":MechPosition",SqlNull(stations.MechPosition)),
                      new OracleParameter(":RescueName",SqlNull(stations.RescueName)),
                       new OracleParameter(":RescueIPhone",SqlNull(stations.RescueIPhone)),
                        new OracleParameter(":DtuSIM",SqlNull(stations.DtuSIM)),
                         new OracleParameter(":DTUSign",SqlNull(stations.DTUSign)),
            };
            // Unlike Addstations, this insert has no RemoteEndPoint column, so that field of the
            // object is not stored.
            return OracleHelper.ExecuteNonquery(sql, pars);
        }
        /// <summary>
        /// 编辑数据
        /// </summary>
        /// <param name="stations">对象名</param>
        public int EditStations(Stations stations)
        {
            // StationID is only the key and is never changed. The result is 0 when no row matches
            // and greater than 1 if several rows share the StationID.
            string sql = "UPDATE T_Stations SET InTime=@InTime,StationName=@StationName,StationType=@StationType,Longitude=@Longitude,Latitude=@Latitude,timeInterval=@timeInterval,"
                                               + "Altitude=@Altitude,MechPosition=@MechPosition,RescueName=@RescueName,RescueIPhone=@RescueIPhone,DtuSIM=@DtuSIM,DTUSign=@DTUSign,RemoteEndPoint=@RemoteEndPoint WHERE StationID=@StationID";
            SqlParameter[] pars = new SqlParameter[]
            {
              new SqlParameter("@InTime",stations.InTime),
               new SqlParameter("@StationID",SqlNull(stations.StationID)),
                new SqlParameter("@StationName",SqlNull(stations.StationName)),
                 new SqlParameter("@StationType",SqlNull(stations.StationType)),
                  new SqlParameter("@Longitude",SqlNull(stations.Longitude)),
                   new SqlParameter("@Latitude",SqlNull(stations.Latitude)),
                    new SqlParameter("@timeInterval",SqlNull(stations.timeInterval)),
                     new SqlParameter("@Altitude",SqlNull(stations.Altitude)),
                      new SqlParameter("@MechPosition",SqlNull(stations.MechPosition)),
                         new SqlParameter("@RescueName",SqlNull(stations.RescueName)),
                       new SqlParameter("@RescueIPhone",SqlNull(stations.RescueIPhone)),
                        new SqlParameter("@DtuSIM",SqlNull(stations.DtuSIM)),
                         new SqlParameter("@DTUSign",SqlNull(stations.DTUSign)),
                          new SqlParameter("@RemoteEndPoint",SqlNull(stations.RemoteEndPoint)),
            };
            return SqlHelper.ExecuteNonquery(sql, pars);
        }
        public int EditStations1(Stations stations)
        {
            // The same update against Stations1, with InTime converted by to_date as in
            // Addstations1; RemoteEndPoint is not updated here.
            string sql = @"UPDATE Stations1 SET InTime=to_date(:InTime,'yyyy/MM/dd HH24:mi:ss'),StationName=:StationName,StationType=:StationType,Longitude=:Longitude,Latitude=:Latitude,timeInterval=:timeInterval,
                                                    Altitude=:Altitude,MechPosition=:MechPosition,RescueName=:RescueName,RescueIPhone=:RescueIPhone,DtuSIM=:DtuSIM,DTUSign=:DTUSign WHERE StationID=:StationID";
            // The parameters are listed in the order their placeholders appear in the statement,
            // with :StationID last, so the binding holds even if parameters are matched by
            // position rather than by name.
            OracleParameter[] pars = new OracleParameter[]
            {
              new OracleParameter(":InTime",stations.InTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)),
                new OracleParameter(":StationName",SqlNull(stations.StationName)),
                 new OracleParameter(":StationType",SqlNull(stations.StationType)),
                  new OracleParameter(":Longitude",SqlNull(stations.Longitude)),
                   new OracleParameter(":Latitude",SqlNull(stations.Latitude)),
                    new OracleParameter(":timeInterval",SqlNull(stations.timeInterval)),
                     new OracleParameter(":Altitude",SqlNull(stations.Altitude)),
                      new OracleParameter(":MechPosition",SqlNull(stations.MechPosition)),
                      new OracleParameter(":RescueName",SqlNull(stations.RescueName)),
                       new OracleParameter(":RescueIPhone",SqlNull(stations.RescueIPhone)),
                        new OracleParameter(":DtuSIM",SqlNull(stations.DtuSIM)),
                         new OracleParameter(":DTUSign",SqlNull(stations.DTUSign)),
               new OracleParameter(":StationID",SqlNull(stations.StationID)),
            };
            return OracleHelper.ExecuteNonquery(sql, pars);
        }
        /// <summary>
        /// 删除指定ID的数据
        /// </summary>
        /// <param name="StationID">类ID值，相当于数据表的关键ID</param>
        public int DeleteStations(string StationID)
        {
            // A null or empty StationID becomes '' through SqlNull, so the delete then removes
            // rows whose StationID is empty. The returned count shows how many rows went.
            string sql = "delete  from T_Stations where StationID=@StationID";
            SqlParameter[] pars = new SqlParameter[]
            {
                new SqlParameter("@StationID",SqlNull(StationID))
            };
            //删除列表中指定ID
            return SqlHelper.ExecuteNonquery(sql, pars);
        }
        public int DeleteStations1(string StationID)
        {
            // Oracle counterpart of DeleteStations, against Stations1.
            string sql = "delete  from Stations1 where StationID=:StationID";
            OracleParameter[] pars = new OracleParameter[]
            {
                new OracleParameter(":StationID",SqlNull(StationID))
            };
            //删除列表中指定ID
            return OracleHelper.ExecuteNonquery(sql, pars);
        }
        /// <summary>
        /// 判断为空
        /// </summary>
        public static Object SqlNull(string obj)
        {
            // SqlNull turns null into "", not DBNull.Value. This avoids the not-supplied error
            // from a null parameter value, but the value is then stored and compared as an empty
            // string; SqlHelper.ToDbValue is the variant that yields SQL NULL.
            if (string.IsNullOrEmpty(obj))
            {
                return "";
            }
            return obj;
        }

        /// <summary>
        /// The caller's SQL runs exactly as given, with no parameters, and it must return a result
        /// set, or ExecuteDataTable throws when it takes the first table.
        /// </summary>
        public DataTable GetDataTable1(string sql)
        {
            return SqlHelper.ExecuteDataTable(sql);
        }

        public DataTable GetDataTable11(string sql)
        {
            // Same pass-through as GetDataTable1, but through OracleHelper.
            return OracleHelper.ExecuteDataTable(sql);
        }
    }
}
