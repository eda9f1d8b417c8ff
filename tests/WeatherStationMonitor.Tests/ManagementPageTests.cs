using System;
using System.Data;
using System.Net;
using System.Text;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.DAL;
using WeatherStationMonitor.Model;
using Xunit;

namespace WeatherStationMonitor.Tests
{
    /// <summary>The management pages in the running site, on rows the test inserts.</summary>
    public class ManagementPageTests
    {
        readonly Site site = new Site();

        public ManagementPageTests()
        {
            // Each test starts with the station, live, command, parameter and status tables
            // emptied and one registered station, T0001.
            foreach (string table in new[] { "T_Stations", "T_LiveData", "T_Command", "T_SYSTEMPARAMETER", "mon_status0" }) SqlHelper.ExecuteNonQuery("delete from " + table);
            new StationsBLL().AddStations(new Stations { InTime = DateTime.Now, StationID = "T0001", StationName = "North", MechPosition = "NE", RescueName = "O'Neil" });
        }

        /// <summary>
        /// Reads a station row straight from the table, bypassing the pages, to check what a post
        /// stored.
        /// </summary>
        static DataTable Station(string id)
        {
            return SqlHelper.ExecuteDataTable("select * from T_Stations where StationID=@StationID", new System.Data.SqlClient.SqlParameter("@StationID", id));
        }

        [Fact]
        public void StationList_ShowsAddsEditsDeletesAndExports()
        {
            Assert.Contains("{ A0: 'North', A1: 'NE', A2: 'T0001'", site.Text("stationMage1/stationInfoList.aspx"));

            // A successful add answers 302 and stores the name and remote end point as posted.
            var added = site.Post("stationMage1/stationInfoList.aspx", "page1_jEdit6", "T0009", "page1_jEdit3", "Hill", "page1_jEdit8", "10.0.0.9:7000", "page1_jEdit4", "88", "Button4", "添加");
            Assert.Equal(HttpStatusCode.Found, added.StatusCode);
            Assert.Equal("Hill", Station("T0009").Rows[0]["StationName"]);
            Assert.Equal("10.0.0.9:7000", Station("T0009").Rows[0]["RemoteEndPoint"]);

            // Edit finds the station by the id in page1_jEdit21 and overwrites its name.
            var edited = site.Post("stationMage1/stationInfoList.aspx", "page1_jEdit21", "T0009", "page1_jEdit15", "High Hill", "page1_jEdit16", "90", "Button8", "保存");
            Assert.Equal(HttpStatusCode.Found, edited.StatusCode);
            Assert.Equal("High Hill", Station("T0009").Rows[0]["StationName"]);

            var export = site.Post("stationMage1/stationInfoList.aspx", "Button6", "导出Excel");
            // The export is GB2312 tab-separated text. T0001 from the constructor fills the first
            // data line, so the added station is expected on the second.
            string[] lines = Encoding.GetEncoding("GB2312").GetString(export.Content.ReadAsByteArrayAsync().Result).Split('\n');
            Assert.StartsWith("ID\t写入时间\t台站号\t台站名", lines[0]);
            Assert.Contains("\tT0009\tHigh Hill\t", lines[2]);

            // Delete takes the selected id from the hidden field and redirects once the row is
            // gone.
            var deleted = site.Post("stationMage1/stationInfoList.aspx", "hidden1", "T0009", "Button10", "删除所选台站");
            Assert.Equal(HttpStatusCode.Found, deleted.StatusCode);
            Assert.Equal(0, Station("T0009").Rows.Count);
        }

        [Fact]
        public void StationList_EmptyEditChangesNothingAndUnknownDeleteAnswersAnError()
        {
            // An empty id in the edit form changes no row and answers 200 instead of a redirect.
            var edited = site.Post("stationMage1/stationInfoList.aspx", "page1_jEdit21", "", "page1_jEdit15", "Nobody", "Button8", "保存");
            Assert.Equal(HttpStatusCode.OK, edited.StatusCode);
            Assert.Equal("North", Station("T0001").Rows[0]["StationName"]);
            // Deleting an id that has no row answers a body that starts with an error text.
            Assert.StartsWith("参数错误!!", Site.Body(site.Post("stationMage1/stationInfoList.aspx", "hidden1", "T0404", "Button10", "删除所选台站")));
        }

        [Fact]
        public void CommandList()
        {
            SqlHelper.ExecuteNonQuery("insert into T_Command(CommandName,CommandLine,Comment) values('reset','RST','it''s a restart')");
            Assert.Contains("fillGrid('commands', [{ A0: 'reset', A1: 'RST', A2: 'it\\u0027s a restart' },]);", site.Text("stationMage1/CommandMage.aspx"));
        }

        [Fact]
        public void LostStations_ThreeBandsAndAPostedRange()
        {
            DateTime now = DateTime.Now;
            // Live rows are 1 hour, 10 hours and 2 days old, plus one dated now.
            DataLayerTests.InsertReading("T_LiveData", "T0001", now.AddHours(-1), 1, 1);
            DataLayerTests.InsertReading("T_LiveData", "T0002", now.AddHours(-10), 1, 1);
            DataLayerTests.InsertReading("T_LiveData", "T0003", now.AddDays(-2), 1, 1);
            DataLayerTests.InsertReading("T_LiveData", "T0004", now, 1, 1);

            // The default page puts the three old rows in three age bands, lost, lost1 and lost2;
            // the current row is in none of them.
            string page = site.Text("stationMage1/LostStatistics.aspx");
            // Only T0001 is a registered station, so only its row carries a name, position and
            // rescue name; the other bands show an empty name.
            Assert.Contains("fillGrid('lost', [{ A0: 'North', A1: 'T0001', A2: 'NE', A3: '', A4: '10.0.0.1:5000', A5: '" + now.AddHours(-1) + "', A6: '', A7: 'O\\u0027Neil'", page);
            Assert.Contains("fillGrid('lost1', [{ A0: '', A1: 'T0002'", page);
            Assert.Contains("fillGrid('lost2', [{ A0: '', A1: 'T0003'", page);
            Assert.DoesNotContain("T0004", page.Substring(page.IndexOf("fillGrid('lost'")));

            // The posted range runs from 3 days to 5 hours ago, so it holds T0002 and T0003 but
            // not the 1-hour-old T0001.
            string range = now.AddDays(-3).ToString("yyyy/M/d H:mm:ss") + " - " + now.AddHours(-5).ToString("yyyy/M/d H:mm:ss");
            string posted = Site.Body(site.Post("stationMage1/LostStatistics.aspx", "page5_jEdit1", range, "page5_jComboBox1", "all"));
            Assert.Contains("A1: 'T0002'", posted);
            Assert.Contains("A1: 'T0003'", posted);
            Assert.DoesNotContain("A1: 'T0001'", posted);
        }

        [Fact]
        public void SystemParameters_ListAndSaveAnEdit()
        {
            SqlHelper.ExecuteNonQuery("insert into T_SYSTEMPARAMETER(SYSPARAMNAME,SYSPARAMTYPE,SYSPARAMVALUE,comment) values('interval','time','5','o''clock')");
            Assert.Contains("{ A0: 'interval', A1: 'time', A2: '5', A3: 'o\\u0027clock' },", site.Text("SystemParameter/SystemParamList.aspx"));
            // Saving the edit form answers 302, and the list then shows the new value.
            var saved = site.Post("SystemParameter/SystemParamList.aspx", "page2_jEdit1", "interval", "page2_jEdit3", "time", "page2_jEdit2", "10", "page2_jEdit4", "minutes", "BtnEndit", "保存");
            Assert.Equal(HttpStatusCode.Found, saved.StatusCode);
            Assert.Contains("A2: '10'", site.Text("SystemParameter/SystemParamList.aspx"));
        }

        [Fact]
        public void MonitorStatusList_AndSmsUsersPage()
        {
            SqlHelper.ExecuteNonQuery("insert into mon_status0(StationID,QuoteRate,InstantRate,DataTime,Voltage) values('T0001','98%','100%','2026-12-14 10:00:00','12.1')");
            // The status grid shows DataTime in the current culture's format and leaves its last
            // column empty.
            Assert.Contains("{ A0: 'T0001', A1: '" + new DateTime(2026, 12, 14, 10, 0, 0) + "', A2: '98%', A3: '100%', A4: '12.1', A5: '' },", site.Text("runStatuteStatistics/MonitorStatus.aspx"));
            Assert.Contains("短信用户管理", site.Text("smsUserInfo/page2.html"));
        }
    }
}
