/*
 * Checks that three map pages of the running site show wind labels and info-window text for three
 * stations, built from rows that the constructor puts in T_LiveData. The checks run on a first
 * load and again after the partial postback that btnAjax triggers. xUnit builds a new instance for
 * each test, so every test starts from the same three rows. AssertStations holds the checks that
 * all the pages share, and the Baidu test also checks which icon each station gets.
 */
using System;
using WeatherStationMonitor.DAL;
using Xunit;

namespace WeatherStationMonitor.Tests
{
    /// <summary>The map pages in the running site: T0001..T0003 from live rows the test inserts.</summary>
    public class MapPageTests
    {
        readonly Site site = new Site();
        /// <summary>
        /// Captured once, so the inserted times and the expected timestamp in AssertStations come
        /// from the same instant.
        /// </summary>
        readonly DateTime now = DateTime.Now;

        public MapPageTests()
        {
            SqlHelper.ExecuteNonQuery("delete from T_LiveData");
            DataLayerTests.InsertReading("T_LiveData", "T0001", now, 12.3, 21.5);
            // This is the only reading ten minutes old; BaiduMap_IconByFreshness expects a black
            // icon for it and green for T0001 and T0003, which are stamped now.
            DataLayerTests.InsertReading("T_LiveData", "T0002", now.AddMinutes(-10), 3.5, 18);
            DataLayerTests.InsertReading("T_LiveData", "T0003", now, 7, 9);
        }

        void AssertStations(string page)
        {
            Assert.Contains("<span id=\"T0001wsd\">12.3m/s,90°</span>", page);
            Assert.Contains("<span id=\"T0002wsd\">3.5m/s,90°</span>", page);
            Assert.Contains("<span id=\"T0003wsd\">7m/s,90°</span>", page);
            // Only the first ten characters of the reading time's current-culture string are
            // matched, not the full time text.
            Assert.Contains("台站号:T0002,时间:" + now.AddMinutes(-10).ToString().Substring(0, 10), page);
            Assert.Contains("温度：18℃,湿度：65%,风速:3.5m/s", page);
        }

        [Fact]
        public void TencentMap_LabelsInfoAndRefresh()
        {
            AssertStations(site.Text("tencentMap/MapMonitor.aspx"));
            string refreshed = site.AsyncPost("tencentMap/MapMonitor.aspx", "btnAjax");
            // An async postback returns a delta response, and this segment shows that UpdatePanel1
            // was re-rendered; AssertStations then shows it carries the same stations.
            Assert.Contains("|updatePanel|UpdatePanel1|", refreshed);
            AssertStations(refreshed);
        }

        [Fact]
        public void TencentPictureMap_LabelsInfoAndRefresh()
        {
            string page = site.Text("tencentMap/MapPicMonitor1.aspx");
            AssertStations(page);
            Assert.Contains("src=\"../images/map.png\"", page);
            AssertStations(site.AsyncPost("tencentMap/MapPicMonitor1.aspx", "btnAjax"));
        }

        [Fact]
        public void BaiduMap_IconByFreshness()
        {
            string page = site.Text("baiduMapOffline/MapMonitor.aspx");
            AssertStations(page);
            Assert.Contains("<img src=\"../images/green.png\" alt=\"\" /> <b>T0001</b>", page);
            Assert.Contains("<img src=\"../images/black.png\" alt=\"\" /> <b>T0002</b>", page);
            string refreshed = site.AsyncPost("baiduMapOffline/MapMonitor.aspx", "btnAjax");
            // T0003's icon is checked only in the refreshed delta.
            Assert.Contains("<img src=\"../images/green.png\" alt=\"\" /> <b>T0003</b>", refreshed);
        }
    }
}
