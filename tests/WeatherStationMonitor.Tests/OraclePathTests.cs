/*
 * Runs the DAL's Oracle code path (StationsDAL, RealTimeDataDAL, OracleHelper) against a SQLite
 * file that the constructor rebuilds with the four tables those methods use. Every test instance
 * deletes and recreates oracle-test.db, then seeds one station in Stations1, its row in
 * newestData_winds1, and one live reading for T0002, so each test starts from the same data. Tests
 * that switch the thread culture rely on Dispose, which xUnit calls after each test, to put the
 * captured culture back. The assertions cover both what the DAL methods return and what they leave
 * in the tables.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using Mono.Data.Sqlite;
using Oracle.ManagedDataAccess.Client;
using WeatherStationMonitor.DAL;
using WeatherStationMonitor.Model;
using Xunit;

namespace WeatherStationMonitor.Tests
{
    /// <summary>The DAL's Oracle path, through the stand-in client, on a SQLite file made from the tables it needs.</summary>
    public class OraclePathTests : IDisposable
    {
        /// <summary>
        /// Relative name, so the file lands in the test run's working directory.
        /// </summary>
        const string File = "oracle-test.db";
        /// <summary>
        /// Read at construction, before any test changes it, so Dispose can restore it.
        /// </summary>
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public OraclePathTests()
        {
            // Qualified because the constant File hides the System.IO.File class here; File.Delete
            // does not throw when the file is absent, which covers the first run.
            System.IO.File.Delete(File);
            using (var conn = new SqliteConnection("Data Source=" + File + ";Version=3"))
            {
                conn.Open();
                // Each column list is used for two tables, so T_Stations and Stations1 share one
                // schema, and T_LiveData and newestData_winds1 share the other.
                string stationColumns = "Id INTEGER, InTime DATETIME, StationID TEXT, StationName TEXT, ModemID TEXT, StationType TEXT, Longitude TEXT, Latitude TEXT,"
                    + " timeInterval TEXT, Altitude TEXT, MechPosition TEXT, RemoteEndPoint TEXT, DTUSign TEXT, DTUSignIP TEXT, RescueName TEXT, RescueIPhone TEXT, DtuSIM TEXT, NportIPPort TEXT";
                string windColumns = "Id INTEGER, StationId TEXT, InTime DATETIME, DataTime DATETIME, WindDirection2 TEXT, WindSpeed2 TEXT, WindDirection10 TEXT, WindSpeed10 TEXT,"
                    + " WindSpeedMaxDirection TEXT, WindSpeedMax TEXT, WindSpeedMaxTime DATETIME, WindDirection TEXT, WindSpeed TEXT, WindSpeedExtreDirection TEXT,"
                    + " WindSpeedExtre TEXT, WindSpeedExtreTime DATETIME, RemoteEndPoint TEXT, Voltage TEXT";
                var cmd = new SqliteCommand("create table T_Stations(" + stationColumns + "); create table Stations1(" + stationColumns + ");"
                    + "create table T_LiveData(" + windColumns + "); create table newestData_winds1(" + windColumns + ");"
                    + "insert into Stations1(Id, StationID, StationName, DTUSign, DTUSignIP) values(7, 'T0001', 'North', 'GPRS', '10.0.0.9');"
                    + "insert into newestData_winds1(StationId, RemoteEndPoint) values('T0001', '10.0.0.9:5000');"
                    + "insert into T_LiveData values(3, 'T0002', '2026-12-14 10:00:00', '2026-12-14 09:59:00', '90', '3.1', '95', '3.3', '100', '9.8', '2026-12-14 09:30:00',"
                    + " '120', '8.5', '130', '12.5', '2026-12-14 09:40:00', '10.0.0.2:6000', '12.6');", conn);
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Restores the culture that the test switched, so later tests on this thread are not
            // affected.
            Thread.CurrentThread.CurrentCulture = culture;
        }

        [Fact]
        public void AddStations1_TakesIdsFromTheSequenceAndTheTimeThroughToDateWhateverTheCulture()
        {
            // Invariant culture, so the InTime check shows the time is stored correctly without
            // relying on the machine culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var dal = new StationsDAL();
            var inTime = new DateTime(2018, 11, 8, 12, 0, 36);
            // Each insert reports one affected row; the new Ids are expected to be 1 and 2, and
            // the seeded Id 7 is kept out of the query below by Id < 7.
            Assert.Equal(1, dal.Addstations1(new Stations { InTime = inTime, StationID = "T0005", StationName = "East" }));
            Assert.Equal(1, dal.Addstations1(new Stations { InTime = inTime, StationID = "T0006" }));

            DataTable dt = dal.GetDataTable11("select Id, InTime, StationID, StationName from Stations1 where Id < 7 order by Id");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(1L, Convert.ToInt64(dt.Rows[0]["Id"]));
            Assert.Equal(2L, Convert.ToInt64(dt.Rows[1]["Id"]));
            Assert.Equal(inTime, (DateTime)dt.Rows[0]["InTime"]);
            Assert.Equal("East", dt.Rows[0]["StationName"]);
            // The second station was added without a name, and it reads back as an empty string.
            Assert.Equal("", dt.Rows[1]["StationName"]);
            Assert.Equal("East", Assert.Single(dal.GetList1("T0005")).StationName);

            Assert.Equal(1, dal.DeleteStations1("T0005"));
            Assert.Empty(dal.GetList1("T0005"));
            // After the delete, two rows remain: the seeded T0001 (Id 7) and T0006.
            Assert.Equal(2, Convert.ToInt32(OracleHelper.ExecuteScalar("select count(*) from Stations1")));
        }

        [Fact]
        public void Stations1_ReadEditedAndJoinedToTheNewestData()
        {
            // en-US is a different culture from the first test, so the edit path is checked under
            // a second date format.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            var dal = new StationsDAL();
            Assert.Equal(1, dal.EditStations1(new Stations { InTime = new DateTime(2026, 12, 1), StationID = "T0001", StationName = "North Hill", DTUSign = "4G" }));

            var one = Assert.Single(dal.GetList1("T0001"));
            Assert.Equal(7, one.ID);
            Assert.Equal("North Hill", one.StationName);
            // Reading by station id yields the seeded DTUSignIP value in DTUSign, while the
            // parameterless overload below returns the edited "4G".
            Assert.Equal("10.0.0.9", one.DTUSign);
            Assert.Empty(dal.GetList1("T0009"));

            // Only T0001 has a newest-data row, so the join yields exactly one station, carrying
            // that row's RemoteEndPoint.
            var joined = Assert.Single(dal.GetList1());
            Assert.Equal("10.0.0.9:5000", joined.RemoteEndPoint);
            Assert.Equal("4G", joined.DTUSign);
        }

        [Fact]
        public void RealTimeData1_ReadsTheLiveRows()
        {
            var dal = new RealTimeDataDAL();
            var all = Assert.Single(dal.GetList1());
            Assert.Equal("T0002", all.StationId);
            // Expects the DataTime column (09:59), not InTime (10:00).
            Assert.Equal(new DateTime(2026, 12, 14, 9, 59, 0), all.DataTime);
            // Expects the WindSpeed column's 8.5, not the 2- or 10-minute speeds.
            Assert.Equal("8.5", all.WindSpeed);
            Assert.Equal("12.6", all.Voltage);
            Assert.Equal(3, Assert.Single(dal.GetList1("T0002")).Id);
            Assert.Empty(dal.GetList1("T0001"));
        }

        [Fact]
        public void ExecuteReader_RunsTheCommandAndReturnsItsRows()
        {
            OracleDataReader reader = OracleHelper.ExecuteReader(OracleHelper.connstr, CommandType.Text,
                "select StationName from Stations1 where StationID=:StationID", new OracleParameter("StationID", "T0001"));
            Assert.True(reader.Read());
            Assert.Equal("North", reader["StationName"]);
            Assert.False(reader.Read());
            reader.Close();
            // An empty connection string is expected to raise ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => OracleHelper.ExecuteReader("", CommandType.Text, "select 1"));
        }
    }
}
