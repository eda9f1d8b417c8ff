/*
 * Exercises the business-layer classes and SqlHelper against a live database. Each test starts
 * from emptied tables, inserts its own rows through a BLL or with raw SQL, then reads them back
 * through the BLL. It checks field mapping, paging, filtering and how errors surface.
 * InsertReading is shared with the page test classes, which call it to seed live and history rows.
 * The assembly-wide attribute turns off parallel test runs because every class clears and fills
 * the same tables, and parallel runs would see each other's rows.
 */
using System;
using System.Data;
using System.Globalization;
using System.Data.SqlClient;
using System.Linq;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.DAL;
using WeatherStationMonitor.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WeatherStationMonitor.Tests
{
    /// <summary>BLL -> DAL -> SqlClient -> the SQL Server stand-in, on rows each test inserts.</summary>
    public class DataLayerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor runs before every test
        /// and empties all nine tables the tests here touch; the table names are fixed literals
        /// concatenated into the statement.
        /// </summary>
        public DataLayerTests()
        {
            foreach (string table in new[] { "T_UserInfo", "T_Stations", "Stations1", "T_LiveData", "T_HisData", "T_Command", "T_SYSTEMPARAMETER", "T_smsWarningUser", "mon_status0" })
            {
                SqlHelper.ExecuteNonQuery("delete from " + table);
            }
        }

        /// <summary>Inserts a full reading of a station at a time into T_LiveData or T_HisData.</summary>
        public static void InsertReading(string table, string stationId, DateTime time, double windSpeed, double temperature)
        {
            SqlHelper.ExecuteNonQuery("insert into " + table + "(StationId,InTime,DataTime,WindDirection2,WindSpeed2,WindDirection10,WindSpeed10,WindSpeedMaxDirection,WindSpeedMax,WindSpeedMaxTime,"
                + "WindDirection,WindSpeed,WindSpeedExtreDirection,WindSpeedExtre,WindSpeedExtreTime,MinuteRainRAT,HourRainRAT,AirTemperature,AirTemperatureMax,AirTemperatureMaxTime,"
                + "AirTemperatureMin,AirTemperatureMinTime,Humidity,HumidityMin,HumidityMinTime,VaporPressure,TemperatureDewPoint,AirPressure,AirPressureMax,AirPressureMaxTime,"
                + "AirPressureMin,AirPressureMinTime,RemoteEndPoint,Voltage,InstantStatus) values(@StationId,@Time,@Time,90,@WindSpeed,90,@WindSpeed,90,@WindSpeed,@Time,"
                + "90,@WindSpeed,90,@WindSpeed,@Time,1.5,12,@Temperature,@Temperature,@Time,@Temperature,@Time,65,60,@Time,10,5,1013,1015,@Time,1010,@Time,'10.0.0.1:5000',12.5,'ok')",
                new SqlParameter("@StationId", stationId), new SqlParameter("@Time", time),
                new SqlParameter("@WindSpeed", windSpeed.ToString(CultureInfo.InvariantCulture)), new SqlParameter("@Temperature", temperature.ToString(CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void Users_LoginAddEditGetAndDelete()
        {
            var bll = new UserInfoBLL();
            Assert.True(bll.AddUserInfo(new UserInfo { UserName = "admin", UserPass = "secret", RegTime = new DateTime(2026, 1, 2, 3, 4, 5), Email = "a@b.c" }));
            // Login answers 1 for a matching name and password and 0 for a wrong password.
            Assert.Equal(1, bll.Login(new UserInfo { UserName = "admin", UserPass = "secret" }));
            Assert.Equal(0, bll.Login(new UserInfo { UserName = "admin", UserPass = "wrong" }));
            // A name and password carrying quotes and an or-clause must still give 0, so the
            // credentials have to be matched as values, not read as SQL text.
            Assert.Equal(0, bll.Login(new UserInfo { UserName = "admin' or '1'='1", UserPass = "x' or '1'='1" }));

            // The constructor left the table empty, so exactly one user exists; Assert.Single also
            // yields the Id that the later calls use.
            UserInfo user = Assert.Single(bll.GetList());
            // RegTime must survive the round trip to the second.
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), bll.GetUserInfo(user.Id).RegTime);
            // Only the password is changed: afterwards the new password logs in and the untouched
            // Email is still stored.
            user.UserPass = "changed";
            Assert.True(bll.EditUserInfo(user));
            Assert.Equal(1, bll.Login(new UserInfo { UserName = "admin", UserPass = "changed" }));
            Assert.Equal("a@b.c", bll.GetUserInfo(user.Id).Email);

            // The first delete reports true. The second finds no row and reports false, and
            // GetUserInfo then returns null rather than throwing.
            Assert.True(bll.DeleteUserInfo(user.Id));
            Assert.False(bll.DeleteUserInfo(user.Id));
            Assert.Null(bll.GetUserInfo(user.Id));
        }

        [Fact]
        public void Stations_AddListEditDeleteAndById()
        {
            var bll = new StationsBLL();
            // The station row is added without an end point; the test expects GetList to report
            // RemoteEndPoint from the station's live reading inserted next.
            Assert.True(bll.AddStations(new Stations { InTime = DateTime.Now, StationID = "T0001", StationName = "North", Altitude = "12.5", DTUSign = "GPRS" }));
            InsertReading("T_LiveData", "T0001", DateTime.Now, 3, 20);

            Stations listed = Assert.Single(bll.GetList());
            Assert.Equal("North", listed.StationName);
            Assert.Equal("12.5", listed.Altitude);
            Assert.Equal("10.0.0.1:5000", listed.RemoteEndPoint);

            // EditStations is keyed by StationID: a known id reports true and an unknown id such
            // as T0404 reports false.
            Assert.True(bll.EditStations(new Stations { InTime = DateTime.Now, StationID = "T0001", StationName = "North Hill" }));
            Assert.False(bll.EditStations(new Stations { InTime = DateTime.Now, StationID = "T0404" }));
            Assert.Equal("North Hill", bll.GetList().Single().StationName);
            Assert.True(bll.DeleteStations("T0001"));
            Assert.Empty(bll.GetList());

            // T_Stations is empty at this point, so GetList(id) must read Stations1. It maps the
            // DTUSignIP column into DTUSign, and an id with no row gives an empty list.
            SqlHelper.ExecuteNonQuery("insert into Stations1(StationID,StationName,DTUSignIP) values('T0002','South','10.0.0.2')");
            Stations byId = Assert.Single(bll.GetList("T0002"));
            Assert.Equal("10.0.0.2", byId.DTUSign);
            Assert.Empty(bll.GetList("T0003"));
        }

        [Fact]
        public void LiveData_AllByStationAndMore()
        {
            // A fixed time lets DataTime be compared exactly after the round trip.
            DateTime now = new DateTime(2026, 12, 14, 10, 8, 0);
            InsertReading("T_LiveData", "T0001", now, 3.5, 21.5);
            InsertReading("T_LiveData", "T0002", now, 9, 18);
            // InsertReading leaves StationName and MechPosition unset, so they are filled here for
            // GetListMore to return.
            SqlHelper.ExecuteNonQuery("update T_LiveData set StationName='North', MechPosition='NE' where StationId='T0001'");

            var bll = new RealTimeDataBLL();
            // GetList returns every live row, and the test expects them in station id order.
            Assert.Equal(new[] { "T0001", "T0002" }, bll.GetList().Select(w => w.StationId).ToArray());
            Winds one = Assert.Single(bll.GetList("T0002"));
            // Readings come back as strings: 9 reads back as "9" and 21.5 as "21.5".
            Assert.Equal("9", one.WindSpeed);
            Assert.Equal(now, one.DataTime);
            Winds more = Assert.Single(bll.GetListMore("T0001"));
            Assert.Equal("21.5", more.AirTemperature);
            Assert.Equal("North", more.StationName);
            Assert.Equal("NE", more.MechPosition);
        }

        [Fact]
        public void History_PageRangeSqlAndPaging()
        {
            DateTime now = DateTime.Now;
            // Rows are placed 12, 10, 5 and 1 minutes ago with temperatures 10 to 13 and speeds 1
            // to 4, so either value identifies a row.
            InsertReading("T_HisData", "T0001", now.AddMinutes(-12), 1, 10);
            InsertReading("T_HisData", "T0001", now.AddMinutes(-10), 2, 11);
            InsertReading("T_HisData", "T0002", now.AddMinutes(-5), 3, 12);
            InsertReading("T_HisData", "T0001", now.AddMinutes(-1), 4, 13);

            var bll = new hisdataBLL();
            // The page's SQL for the window from 11 minutes ago to now selects rows of every
            // station inside it. The 12-minute row falls outside, leaving temperatures 11, 12 and
            // 13 in time order.
            string sql = MainPage4.monitorstatus.GetSql(now.AddMinutes(-11).ToString(), now.ToString());
            Assert.Equal(new[] { "11", "12", "13" }, bll.GetList(sql).Select(w => w.AirTemperature).ToArray());

            string start = now.AddHours(-1).ToString(), end = now.ToString();
            // GetPagelist takes the page number, then the page size. With size 2 over the three
            // T0001 rows of the last hour, page 1 holds speeds 1 and 2 and page 2 holds 4 alone.
            // GetPagelist1 pages over all stations, so page 2 of the four rows holds 3 and 4.
            Assert.Equal(new[] { "1", "2" }, bll.GetPagelist(1, 2, start, end, "T0001").Select(w => w.WindSpeed).ToArray());
            Assert.Equal(new[] { "4" }, bll.GetPagelist(2, 2, start, end, "T0001").Select(w => w.WindSpeed).ToArray());
            Assert.Equal(new[] { "3", "4" }, bll.GetPagelist1(2, 2, start, end).Select(w => w.WindSpeed).ToArray());
            Assert.Equal(2, bll.GetPageCount(3));
        }

        [Fact]
        public void Commands_SysParamsSmsUsersAndMonitorStatus()
        {
            SqlHelper.ExecuteNonQuery("insert into T_Command(CommandName,CommandLine,Comment) values('reset','RST','restart')");
            Assert.Equal("RST", Assert.Single(new CommandsBLL().GetList()).CommandLine);

            SqlHelper.ExecuteNonQuery("insert into T_SYSTEMPARAMETER(SYSPARAMNAME,SYSPARAMTYPE,SYSPARAMVALUE,comment) values('interval','time','5','minutes')");
            var sys = new SysParamBLL();
            Assert.Equal("5", Assert.Single(sys.GetList()).SysParamValue);
            // EditSysParam is keyed by SysParamName: an existing name is updated and reports true,
            // and an unknown name reports false.
            Assert.True(sys.EditSysParam(new SysParam { SysParamName = "interval", SysParamType = "time", SysParamValue = "10" }));
            Assert.False(sys.EditSysParam(new SysParam { SysParamName = "missing" }));
            Assert.Equal("10", sys.GetList().Single().SysParamValue);

            SqlHelper.ExecuteNonQuery("insert into T_smsWarningUser(smsUserName,smsUserIPhone,smsUserGroup,smsPerLock) values('duty','13800000000','1,2','0')");
            // SMS users are read through the DAL directly. smstemLock has no column in the insert
            // and comes back as an empty string, not null.
            smsUser sms = Assert.Single(new smsUserMageDAL().GetList());
            Assert.Equal("1,2", sms.smsUserGroup);
            Assert.Equal("", sms.smstemLock);

            SqlHelper.ExecuteNonQuery("insert into mon_status0(StationID,QuoteRate,InstantRate,DataTime,Voltage) values('T0001','98%','100%','2026-12-14 10:00:00','12.1')");
            // MonitorStatusBLL runs the SQL it is given, and the DataTime text is read back as a
            // DateTime.
            MonitorStat stat = Assert.Single(new MonitorStatusBLL().GetList("select * from mon_status0"));
            Assert.Equal("98%", stat.QuoteRate);
            Assert.Equal(new DateTime(2026, 12, 14, 10, 0, 0), stat.DataTime);
        }

        [Fact]
        public void LostStations_BandOfThePageSql()
        {
            DateTime now = DateTime.Now;
            // Live rows are 1 hour, 10 hours and 1 minute old, so the band from 3 hours to 5
            // minutes ago holds only T0001.
            InsertReading("T_LiveData", "T0001", now.AddHours(-1), 1, 1);
            InsertReading("T_LiveData", "T0002", now.AddHours(-10), 1, 1);
            InsertReading("T_LiveData", "T0003", now.AddMinutes(-1), 1, 1);
            // Only T0001 is registered as a station, so its name and rescue name can come back
            // with its lost row.
            new StationsBLL().AddStations(new Stations { InTime = now, StationID = "T0001", StationName = "North", RescueName = "Li" });

            string sql = stationMage1.LostStatistics.GetSql1(now.AddHours(-3).ToString(), now.AddMinutes(-5).ToString());
            LostStations lost = Assert.Single(new LostStationsBLL().GetList(sql));
            Assert.Equal("T0001", lost.StataionID);
            Assert.Equal("North", lost.StationName);
            Assert.Equal("Li", lost.RescueName);
        }

        [Fact]
        public void ExecuteReader_ReadsTheRowsInserted()
        {
            // Two rows share the name, giving the reader a known order by Id and a NULL comment to
            // read.
            SqlHelper.ExecuteNonQuery("insert into T_Command(CommandName,CommandLine,Comment) values(@Name,'A',NULL),(@Name,'B',NULL)", new SqlParameter("@Name", "ping"));
            using (SqlDataReader reader = SqlHelper.ExecuteReader(SqlHelper.connstr, CommandType.Text,
                "select CommandLine, Comment from T_Command where CommandName=@Name order by Id", new SqlParameter("@Name", "ping")))
            {
                Assert.True(reader.Read());
                Assert.Equal("A", reader["CommandLine"]);
                // A NULL column reads as DBNull.Value, not null.
                Assert.Equal(DBNull.Value, reader["Comment"]);
                Assert.True(reader.Read());
                Assert.Equal("B", reader["CommandLine"]);
                Assert.False(reader.Read());
            }

            // The pool holds one connection and connecting times out after 2 seconds. The second
            // pass of the loop can therefore open only if disposing the first reader gave its
            // connection back to the pool.
            string oneConnection = SqlHelper.connstr + ";Max Pool Size=1;Connect Timeout=2";
            for (int i = 0; i < 2; i++)
            {
                using (SqlDataReader reader = SqlHelper.ExecuteReader(oneConnection, CommandType.Text, "select 1")) Assert.True(reader.Read());
            }
        }

        [Fact]
        public void FailingStatement_SurfacesAsSqlException()
        {
            // SqlHelper lets the provider's SqlException through rather than returning an empty
            // table.
            var e = Assert.Throws<SqlException>(() => SqlHelper.ExecuteDataTable("select * from T_Missing"));
            Assert.Contains("no such table: T_Missing", e.Message);
        }
    }
}
