/*
 * Drives the history query, export and chart pages through the running site by posting form
 * fields, after seeding history rows for two stations on one day. Three rows fall inside the
 * two-hour Range and the 13:00 row falls outside it, so each assertion can tell filtering by
 * station from filtering by time. Output is checked as text: grid rows appear as A0, A1… objects
 * and chart series as data-times and data-values attributes.
 */
using System;
using System.Text;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.DAL;
using WeatherStationMonitor.Model;
using Xunit;

namespace WeatherStationMonitor.Tests
{
    /// <summary>The history and chart pages in the running site, on history rows the test inserts.</summary>
    public class HistoryPageTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own Site client.
        /// </summary>
        readonly Site site = new Site();
        static readonly DateTime Day = new DateTime(2026, 11, 8);
        /// <summary>
        /// Start and end are joined by " - ", the form the pages' range field posts.
        /// </summary>
        const string Range = "2026/11/8 10:00:00 - 2026/11/8 12:00:00";

        public HistoryPageTests()
        {
            // Only history and station rows are cleared. Both ids are then registered as stations.
            foreach (string table in new[] { "T_HisData", "T_Stations" }) SqlHelper.ExecuteNonQuery("delete from " + table);
            foreach (string id in new[] { "T0001", "T0002" })
            {
                new StationsBLL().AddStations(new Stations { InTime = Day, StationID = id });
            }
            DataLayerTests.InsertReading("T_HisData", "T0001", Day.AddHours(10.5), 4.5, 20.5);
            DataLayerTests.InsertReading("T_HisData", "T0002", Day.AddHours(11), 6, 22);
            DataLayerTests.InsertReading("T_HisData", "T0001", Day.AddHours(11.5), 5.5, 21.5);
            DataLayerTests.InsertReading("T_HisData", "T0001", Day.AddHours(13), 9, 30);
            // Only the 10:30 row has temperature 20.5, so this update gives that row its own
            // pressure, minimum-pressure time and voltage, which the query, chart and grid tests
            // look for.
            SqlHelper.ExecuteNonQuery("update T_HisData set AirPressure=1002, AirPressureMinTime='2026-11-08 10:20:00', Voltage=12.25 where AirTemperature=20.5");
        }

        [Fact]
        public void Query_RowsOfTheStationOrOfAllInTheRange()
        {
            // Posting T0001 with the range and the query button returns only that station's rows
            // inside the range; the 13:00 row with speed 9 must not appear.
            string station = Site.Body(site.Post("hisdata1/query.aspx", "page1_jComboBox1", "T0001", "page1_jEdit1", Range, "page1_jButton1", "查询"));
            Assert.Contains("{ A0: 'T0001', A1: '" + Day.AddHours(10.5) + "', A2: '4.5'", station);
            // The minimum-pressure time 10:20 is shown as hours and minutes, while the
            // maximum-pressure time is the reading time in short-time form.
            Assert.Contains("A26: '1002', A27: '1015', A28: '" + Day.AddHours(10.5).ToShortTimeString() + "', A29: '1010', A30: '10:20' }", station);
            Assert.Contains("A2: '5.5'", station);
            Assert.DoesNotContain("A0: 'T0002'", station);
            Assert.DoesNotContain("A2: '9'", station);

            // The value "all" lifts the station filter but keeps the time filter, so the 13:00 row
            // still stays out.
            string all = Site.Body(site.Post("hisdata1/query.aspx", "page1_jComboBox1", "all", "page1_jEdit1", Range, "page1_jButton1", "查询"));
            Assert.Contains("A0: 'T0002'", all);
            Assert.Contains("A2: '5.5'", all);
            Assert.DoesNotContain("A2: '9'", all);
        }

        [Fact]
        public void Query_ExportsTheRowsAsTabSeparatedXls()
        {
            var response = site.Post("hisdata1/query.aspx", "page1_jComboBox1", "T0001", "page1_jEdit1", Range, "page1_jButton2", "导出Excel");
            Assert.Equal("application/ms-excel", response.Content.Headers.ContentType.MediaType);
            Assert.Contains(".xls", response.Content.Headers.ContentDisposition.ToString());
            // The export is GB2312 text with a header line and one tab-separated line per row,
            // each ending in '\n', so splitting leaves an empty last element.
            string text = Encoding.GetEncoding("GB2312").GetString(response.Content.ReadAsByteArrayAsync().Result);
            string[] lines = text.Split('\n');
            Assert.StartsWith("台站号\t时间\t风向(°)", lines[0]);
            Assert.StartsWith("T0001\t" + Day.AddHours(10.5) + "\t", lines[1]);
            Assert.StartsWith("T0001\t" + Day.AddHours(11.5) + "\t", lines[2]);
            Assert.Equal("", lines[3]);
        }

        [Fact]
        public void WindGraph_OneSeriesPerChannelAndNoneOnAnEmptyRange()
        {
            // Chart times are short-time strings in quotes and values are plain numbers, and each
            // item is followed by a comma.
            string times = "'" + Day.AddHours(10.5).ToShortTimeString() + "','" + Day.AddHours(11.5).ToShortTimeString() + "',";
            foreach (var channel in new[] { new[] { "WindSpeed", "风速(m/s)", "4.5,5.5," }, new[] { "AirTemperature", "温度(℃)", "20.5,21.5," },
                new[] { "Humidity", "湿度(%)", "65,65," }, new[] { "AirPressure", "气压(hPa)", "1002,1013," }, new[] { "MinuteRainRAT", "雨量(mm/min)", "1.5,1.5," } })
            {
                string page = Site.Body(site.Post("dataChart1/windGraph.aspx", "page2_jEdit1", Range, "page2_jComboBox1", "T0001", "page2_jComboBox2", channel[0]));
                Assert.Contains("data-chart=\"" + channel[1] + "\" data-times=\"" + times + "\" data-values=\"" + channel[2] + "\"", page);
            }
            // An empty range gives empty series rather than an error.
            string empty = Site.Body(site.Post("dataChart1/windGraph.aspx", "page2_jEdit1", "", "page2_jComboBox1", "T0001", "page2_jComboBox2", "WindSpeed"));
            Assert.Contains("data-times=\"\" data-values=\"\"", empty);
        }

        [Fact]
        public void WindAndVoltageCharts_SeriesOfTheRangeAndBlankRowsOnAnEmptyOne()
        {
            string wind = Site.Body(site.Post("dataChart4/WindGraph.aspx", "page1_jEdit1", Range, "page1_jComboBox1", "T0001"));
            Assert.Contains("data-values=\"4.5,5.5,\"", wind);
            string empty = Site.Body(site.Post("dataChart4/WindGraph.aspx", "page1_jEdit1", "", "page1_jComboBox1", "T0001"));
            // On an empty range, the wind table is filled with exactly ten blank rows.
            Assert.Equal(10, empty.Split(new[] { "<tr><td height='28'align='center' >&nbsp;</td>" }, StringSplitOptions.None).Length - 1);

            string voltage = Site.Body(site.Post("dataChart/VoltageGraph.aspx", "page1_jEdit1", Range, "page1_jComboBox1", "T0001"));
            // The voltage series is 12.25 from the updated row, then 12.5 from InsertReading's
            // constant.
            Assert.Contains("data-values=\"12.25,12.5,\"", voltage);
            Assert.Contains("data-values=\"\"", Site.Body(site.Post("dataChart/VoltageGraph.aspx", "page1_jEdit1", "", "page1_jComboBox1", "T0001")));
        }

        [Fact]
        public void GridPage_PostbackTextAndExport()
        {
            // A plain postback of Button1 sets the button's value to a fixed text.
            Assert.Contains("value=\"已经提交啦\"", Site.Body(site.Post("dataChart/WebForm1.aspx", "Button1", "提交")));
            var export = site.Post("dataChart/WebForm1.aspx", "Button2", "导出Excel");
            Assert.Equal("application/ms-excel", export.Content.Headers.ContentType.MediaType);
            string grid = Site.Body(export);
            // The export is the grid's HTML wrapped in a div and served under the Excel type; it
            // holds T0002's row and the 12.25 voltage.
            Assert.StartsWith("<div>", grid.TrimStart());
            Assert.Contains("<td>T0002</td>", grid);
            Assert.Contains("<td>12.25</td>", grid);
        }
    }
}
