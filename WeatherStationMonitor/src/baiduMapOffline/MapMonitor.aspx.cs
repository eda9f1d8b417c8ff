/*
 * Fills nine public string properties that the page markup can read, three for each of the fixed
 * station ids T0001, T0002 and T0003. Each station gets a short wind text, a longer
 * comma-separated detail text, and an icon file name chosen by how recent the reading is.
 * Page_Load does this on every request, postbacks included. btnAjax_Click repeats the same pass
 * with a fresh GetList call, so after the button event the values come from the second fetch.
 * GetICOColor is the only logic both paths share.
 */
using System;
using System.Text;
using WeatherStationMonitor.BLL;

namespace WeatherStationMonitor.baiduMapOffline
{
    public class MapMonitor : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Button btnAjax;
        protected System.Web.UI.UpdatePanel UpdatePanel1;

        /// <summary>
        /// Created with each page instance, so every request gets its own business-layer object,
        /// and both Page_Load and btnAjax_Click query through it.
        /// </summary>
        WeatherStationMonitor.BLL.RealTimeDataBLL realTimeDataBLL = new RealTimeDataBLL();
        /// <summary>
        /// For each station, *wsd is speed and direction (speed 3.2 and direction 180 give
        /// "3.2m/s,180°"), *dt is the full detail line and *ico is an image file name. If a station
        /// is missing from the fetched list, its three properties stay null for this request.
        /// </summary>
        public string T0001wsd { get; set; }
        public string T0001dt { get; set; }
        public string T0001ico { get; set; }

        public string T0002wsd { get; set; }
        public string T0002dt { get; set; }
        public string T0002ico { get; set; }

        public string T0003wsd { get; set; }
        public string T0003dt { get; set; }
        public string T0003ico { get; set; }

        /// <summary>
        /// Runs for first loads and postbacks alike. Rows are matched by exact, case-sensitive
        /// StationId, and rows for other stations are ignored. If one station appears more than
        /// once, the last row in list order wins, because each match overwrites the values set
        /// before.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            System.Collections.Generic.List<WeatherStationMonitor.Model.Winds> dt = realTimeDataBLL.GetList();//获取数据

            foreach (WeatherStationMonitor.Model.Winds rows in dt)
            {
                if (rows.StationId == "T0001")
                {

                    this.T0001wsd = rows.WindSpeed + "m/s" + "," + rows.WindDirection + "°";
                    // Builds label:value pairs joined by commas, with a unit appended to each
                    // value; DataTime is turned to text by ToString() in the server's current
                    // culture.
                    this.T0001dt = "台站号:" + rows.StationId + ","
                                   + "时间:" + rows.DataTime.ToString() + ","
                                   + "电压：" + rows.Voltage + "v" + ","
                                   + "温度：" + rows.AirTemperature + "℃" + ","
                                   + "湿度：" + rows.Humidity + "%" + ","
                                   + "风速:" + rows.WindSpeed + "m/s" + ","
                                   + "风向:" + rows.WindDirection + "°" + ","
                                   + "分钟雨量:" + rows.MinuteRainRAT + "mm";
                  
                    // The icon depends only on how far DataTime is from the server clock at
                    // request time, not on any measured value.
                    this.T0001ico = GetICOColor(rows.DataTime);



                }
                else if (rows.StationId == "T0002")
                {
                    this.T0002wsd = rows.WindSpeed + "m/s" + "," + rows.WindDirection + "°";
                    this.T0002dt = "台站号:" + rows.StationId + ","
                                   + "时间:" + rows.DataTime.ToString() + ","
                                   + "电压：" + rows.Voltage + "v" + ","
                                   + "温度：" + rows.AirTemperature + "℃" + ","
                                   + "湿度：" + rows.Humidity + "%" + ","
                                   + "风速:" + rows.WindSpeed + "m/s" + ","
                                   + "风向:" + rows.WindDirection + "°" + ","
                                   + "分钟雨量:" + rows.MinuteRainRAT + "mm";
                    this.T0002ico = GetICOColor(rows.DataTime);

                }
                else if (rows.StationId == "T0003")
                {
                    this.T0003wsd = rows.WindSpeed + "m/s" + "," + rows.WindDirection + "°";
                    this.T0003dt = "台站号:" + rows.StationId + ","
                                   + "时间:" + rows.DataTime.ToString() + ","
                                   + "电压：" + rows.Voltage + "v" + ","
                                   + "温度：" + rows.AirTemperature + "℃" + ","
                                   + "湿度：" + rows.Humidity + "%" + ","
                                   + "风速:" + rows.WindSpeed + "m/s" + ","
                                   + "风向:" + rows.WindDirection + "°" + ","
                                   + "分钟雨量:" + rows.MinuteRainRAT + "mm";
                    this.T0003ico = GetICOColor(rows.DataTime);
                }
            }
        }

        /// <summary>
        /// Returns green.png when the reading is within five minutes of DateTime.Now in either
        /// direction, and black.png otherwise. Because of Math.Abs, a timestamp 3 minutes in the
        /// future counts the same as one 3 minutes old. A reading exactly 5.0 minutes old gives 5
        /// &lt; 5 false, so it gets black. Both times are compared as given, so DataTime must use
        /// the same clock and time zone as the server.
        /// </summary>
        public static String GetICOColor(DateTime dateTime)
        {
            if (Math.Abs((DateTime.Now - dateTime).TotalMinutes) < 5)
            {
                return "green.png";
            }
            else
            {
                return "black.png";
            }
        }

        /// <summary>
        /// Repeats the Page_Load pass with a new GetList call. The page lifecycle runs Page_Load
        /// before this handler, so the values set here replace the ones Page_Load has just set.
        /// </summary>
        protected void btnAjax_Click(object sender, EventArgs e)
        {
            System.Collections.Generic.List<WeatherStationMonitor.Model.Winds> dt = realTimeDataBLL.GetList();//获取数据

            foreach (WeatherStationMonitor.Model.Winds rows in dt)
            {
                if (rows.StationId == "T0001")
                {
                    this.T0001wsd = rows.WindSpeed + "m/s" + "," + rows.WindDirection + "°";
                    this.T0001dt = "台站号:" + rows.StationId + ","
                                   + "时间:" + rows.DataTime.ToString() + ","
                                   + "电压：" + rows.Voltage + "v" + ","
                                   + "温度：" + rows.AirTemperature + "℃" + ","
                                   + "湿度：" + rows.Humidity + "%" + ","
                                   + "风速:" + rows.WindSpeed + "m/s" + ","
                                   + "风向:" + rows.WindDirection + "°" + ","
                                   + "分钟雨量:" + rows.MinuteRainRAT + "mm";
                    this.T0001ico = GetICOColor(rows.DataTime);
                   


                }
                else if (rows.StationId == "T0002")
                {
                    this.T0002wsd = rows.WindSpeed + "m/s" + "," + rows.WindDirection + "°";
                    this.T0002dt = "台站号:" + rows.StationId + ","
                                   + "时间:" + rows.DataTime.ToString() + ","
                                   + "电压：" + rows.Voltage + "v" + ","
                                   + "温度：" + rows.AirTemperature + "℃" + ","
                                   + "湿度：" + rows.Humidity + "%" + ","
                                   + "风速:" + rows.WindSpeed + "m/s" + ","
                                   + "风向:" + rows.WindDirection + "°" + ","
                                   + "分钟雨量:" + rows.MinuteRainRAT + "mm";
                    this.T0002ico = GetICOColor(rows.DataTime);

                }
                else if (rows.StationId == "T0003")
                {
                    this.T0003wsd = rows.WindSpeed + "m/s" + "," + rows.WindDirection + "°";
                    this.T0003dt = "台站号:" + rows.StationId + ","
                                   + "时间:" + rows.DataTime.ToString() + ","
                                   + "电压：" + rows.Voltage + "v" + ","
                                   + "温度：" + rows.AirTemperature + "℃" + ","
                                   + "湿度：" + rows.Humidity + "%" + ","
                                   + "风速:" + rows.WindSpeed + "m/s" + ","
                                   + "风向:" + rows.WindDirection + "°" + ","
                                   + "分钟雨量:" + rows.MinuteRainRAT + "mm";
                    this.T0003ico = GetICOColor(rows.DataTime);
                }
            }
        }
    }
}
