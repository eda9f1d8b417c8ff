/*
 * Reads every row of mon_status0 through MonitorStatusBLL and writes each row as a JavaScript
 * object literal keyed A0 to A5, joining them all into StrHtml.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.runStatuteStatistics
{
    /// <summary>
    /// 运行状态统计：列出mon_status0表中各站的抄报率
    /// </summary>
    public partial class MonitorStatus : System.Web.UI.Page
    {
        public string StrHtml { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            MonitorStatusBLL monitorStatusBLL = new MonitorStatusBLL();
            List<MonitorStat> ds = monitorStatusBLL.GetList("select * from mon_status0");
            StringBuilder strHtml = new StringBuilder();
            foreach (var item in ds)
            {
                // Each object ends with a comma, the last one included. String fields are escaped
                // for single-quoted JavaScript, while DataTime goes in as its default ToString
                // text.
                strHtml.Append("{ A0: '" + JsEncode(item.StationID) + "', A1: '" + item.DataTime + "', A2: '" + JsEncode(item.QuoteRate) + "', A3: '" + JsEncode(item.InstantRate)
                    + "', A4: '" + JsEncode(item.Voltage) + "', A5: '" + JsEncode(item.RemoteEndPoint) + "' },");
            }
            // With no rows, StrHtml is empty.
            StrHtml = strHtml.ToString();
        }

        private static string JsEncode(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }
    }
}
