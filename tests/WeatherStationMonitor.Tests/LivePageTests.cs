/*
 * Renders the live monitoring pages through the running site after seeding three stations. T0001
 * and T0003 have live readings dated now and T0002 an hour old; history rows are dated 5 and 3
 * minutes ago for T0001 and 30 minutes ago for T0002. Assertions read the rendered text for
 * readouts with level and direction labels, connection state, colour bands, counters and chart
 * series. Partial refreshes go through AsyncPost and are recognised by the update-panel markers;
 * full postbacks go through Post.
 */
using System;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.DAL;
using WeatherStationMonitor.Model;
using Xunit;

namespace WeatherStationMonitor.Tests
{
    /// <summary>The live monitoring pages in the running site, on live rows dated now and history rows of the last minutes.</summary>
    public class LivePageTests
    {
        readonly Site site = new Site();
        /// <summary>
        /// One captured time seeds the rows and builds the expected chart labels, so both sides
        /// agree.
        /// </summary>
        readonly DateTime now = DateTime.Now;

        public LivePageTests()
        {
            foreach (string table in new[] { "T_LiveData", "T_HisData", "T_Stations" }) SqlHelper.ExecuteNonQuery("delete from " + table);
            foreach (string id in new[] { "T0001", "T0002", "T0003" })
            {
                new StationsBLL().AddStations(new Stations { InTime = now, StationID = id, StationName = "Station " + id });
            }
            DataLayerTests.InsertReading("T_LiveData", "T0001", now, 12.3, 21.5);
            // T0002's live row is an hour old, which the pages render as a lost connection in red.
            DataLayerTests.InsertReading("T_LiveData", "T0002", now.AddHours(-1), 3.3, 18);
            // 55 lands in the top speed band, coloured red and counted above 50.
            DataLayerTests.InsertReading("T_LiveData", "T0003", now, 55, 9);
            // Direction 45 and hourly rain 20 give T0001's readout the north-east name and the
            // heaviest rain category.
            SqlHelper.ExecuteNonQuery("update T_LiveData set StationName='North', MechPosition='NE', WindDirection=45, HourRainRAT=20 where StationId='T0001'");
            DataLayerTests.InsertReading("T_HisData", "T0001", now.AddMinutes(-5), 10, 20);
            DataLayerTests.InsertReading("T_HisData", "T0001", now.AddMinutes(-3), 11, 20.5);
            DataLayerTests.InsertReading("T_HisData", "T0002", now.AddMinutes(-30), 3, 1);
        }

        /// <summary>
        /// Builds one chart label the way the pages do: the short time in quotes, followed by a
        /// comma.
        /// </summary>
        static string Time(DateTime time)
        {
            return "'" + time.ToShortTimeString() + "',";
        }

        [Fact]
        public void SingleStation_ReadoutChartPickerAndRefresh()
        {
            // A plain GET shows T0001. 12.3 is rendered as level 6, and the temperature series
            // comes from its two recent history rows.
            string page = site.Text("MainPage4/monitorstatus.aspx");
            Assert.Contains("<td id=\"StationID\">T0001</td>", page);
            Assert.Contains("12.3 (6 级)", page);
            Assert.Contains("45 东北", page);
            Assert.Contains("20 (暴雨)", page);
            Assert.Contains("style=\"color:#28FF28\">连接", page);
            Assert.Contains("data-times=\"" + Time(now.AddMinutes(-5)) + Time(now.AddMinutes(-3)) + "\" data-values=\"20,20.5,\"", page);

            // Posting the picker selects T0002, whose stale reading is shown in red.
            string posted = Site.Body(site.Post("MainPage4/monitorstatus.aspx", "page1_jComboBox1_select", "T0002", "Button1", "查询"));
            Assert.Contains("<td id=\"StationID\">T0002</td>", posted);
            Assert.Contains("style=\"color:Red\">断开", posted);

            // The async refresh posts T0002 in the picker, yet the refreshed panel shows T0001.
            string refreshed = site.AsyncPost("MainPage4/monitorstatus.aspx", "btnAjax", "page1_jComboBox1_select", "T0002");
            Assert.Contains("|updatePanel|UpdatePanel1|", refreshed);
            Assert.Contains("<td id=\"StationID\">T0001</td>", refreshed);
        }

        [Fact]
        public void SingleStation_OpensWithoutRows()
        {
            SqlHelper.ExecuteNonQuery("delete from T_LiveData");
            string page = site.Text("MainPage4/monitorstatus.aspx");
            // With no live rows the page still renders, with an empty station cell.
            Assert.Contains("<td id=\"StationID\"></td>", page);
        }

        [Fact]
        public void T0001Page_ReadoutAndFiveSeries()
        {
            // This page shows T0001 without a posted choice. Its speed, temperature, humidity and
            // rain series are all built from the same two history rows.
            string page = site.Text("MainPage3/monitorstatus.aspx");
            Assert.Contains("12.3 (6 级)", page);
            Assert.Contains("45 东北", page);
            string times = Time(now.AddMinutes(-5)) + Time(now.AddMinutes(-3));
            Assert.Contains("data-times=\"" + times + "\" data-values=\"10,11,\"", page);
            Assert.Contains("data-times=\"" + times + "\" data-values=\"20,20.5,\"", page);
            Assert.Contains("data-times=\"" + times + "\" data-values=\"65,65,\"", page);
            Assert.Contains("data-times=\"" + times + "\" data-values=\"1.5,1.5,\"", page);
            Assert.Contains("data-values=\"10,11,\"", site.AsyncPost("MainPage3/monitorstatus.aspx", "btnAjax"));
        }

        [Fact]
        public void AllStations_TableColoursAndCounters()
        {
            string page = site.Text("iframe/monitorstatus.aspx");
            // Speed counters: 3.3 is under 10, 12.3 is in 10–25, none is in 25–50 and 55 is above
            // 50.
            Assert.Contains("<span id=\"wp0\">1</span> 10-25: <span id=\"wp10\">1</span> 25-50: <span id=\"wp25\">0</span> 50以上: <span id=\"wp50\">1</span>", page);
            Assert.Contains("style='background:Orange' >12.3</td><td align='center'>6 级</td>", page);
            Assert.Contains("style='background:Red' >55</td>", page);
            // A live row an hour old sets the station's connection flag to false, shown in red.
            Assert.Contains(">T0002</td><td align='center' style='color:red'>false</td>", page);
            Assert.Contains("style='background:Red'  >20</td><td  align='center'>暴雨</td>", page);

            string refreshed = site.AsyncPost("iframe/monitorstatus.aspx", "btnAjax");
            Assert.Contains("<span id=\"wp10\">1</span>", refreshed);
            Assert.Contains("<span id=\"wp50\">1</span>", refreshed);
        }

        [Fact]
        public void WindTable_SpeedsOfT0001ToT0003()
        {
            string page = site.Text("iframe/monitorwind.aspx");
            // The wind table has one speed span per station from T0001 to T0003. Here 12.3 gets a
            // blue background, while the all-stations page colours it orange.
            Assert.Contains("T0001: <span id=\"wsT0001\">12.3</span> T0002: <span id=\"wsT0002\">3.3</span> T0003: <span id=\"wsT0003\">55</span>", page);
            Assert.Contains("style='background:blue' >12.3</td>", page);
            string refreshed = Site.Body(site.Post("iframe/monitorwind.aspx", "btnAjax", "刷新"));
            Assert.Contains("<span id=\"wsT0003\">55</span>", refreshed);
        }

        [Fact]
        public void AjaxAndFullPostback_FillTheLabel()
        {
            // The first GET leaves the label empty; only the async refresh fills it with station
            // rows.
            Assert.DoesNotContain(">T0001</td>", site.Text("iframe/WebForm1.aspx"));
            string partial = site.AsyncPost("iframe/WebForm1.aspx", "btnAjax");
            Assert.Contains("|updatePanel|UpdatePanel1|", partial);
            Assert.Contains("<tr><td height='28'align='center' >T0003</td><td align='center' style='color:#28FF28' >true</td>", partial);
            Assert.Contains("style='background:Red'>55</td>", partial);

            string full = Site.Body(site.Post("iframe/WebForm1.aspx", "btnNonAjax", "整页刷新"));
            Assert.Contains("这是一个页面回发刷新事件的触发", full);
        }

        [Fact]
        public void PictureMonitors_ShowThePostedStation()
        {
            // The picture pages take the station from the posted picker value, mark that option
            // selected, and show its live readings.
            string posted = Site.Body(site.Post("dataMonitor2/PictMonitor.aspx", "page1_jComboBox1_select", "T0001"));
            Assert.Contains("<td id=\"StationID\">T0001</td>", posted);
            Assert.Contains("<option value=\"T0001\" selected>", posted);
            Assert.Contains("<td>气温</td><td>21.5</td>", posted);
            Assert.Contains("src=\"../images/T0003.png\"", posted);

            string other = Site.Body(site.Post("dataMonitor/PictMonitor.aspx", "page9_jComboBox1_select", "T0002"));
            Assert.Contains("<td id=\"StationID\">T0002</td>", other);
            Assert.Contains("<td>通信状态</td><td>断开</td>", other);
            Assert.Contains("<p>002</p>", other);
        }

        [Fact]
        public void DebugArea_Opens()
        {
            Assert.Contains("调试区", site.Text("WebSocket1/DebugArea.aspx"));
        }
    }
}
