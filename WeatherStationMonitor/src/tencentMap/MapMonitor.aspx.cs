/*
 * Builds display strings from the latest real-time readings for three stations: T0001, T0002 and
 * T0003. Page_Load has no IsPostBack check, so it calls RealTimeDataBLL.GetList on every request.
 * btnAjax_Click1 repeats the same fetch and overwrites the six properties, while btnAjax_Click
 * does nothing. Properties for a station absent from the list stay null, and rows for any other
 * station ID are ignored.
 */
using System;

using System.Collections.Generic;
using System.Text;

using System.Web.UI;
using System.Web.UI.WebControls;
using WeatherStationMonitor.Model;
using WeatherStationMonitor.BLL;

namespace WeatherStationMonitor.tencentMap
{
    public partial class MapMonitor : System.Web.UI.Page
    {
        /// <summary>
        /// Each wsd property holds a short wind summary for its station, and each dt property holds
        /// that station's full labeled reading.
        /// </summary>
        public string T0003wsd { get; set; }
        public string T0003dt { get; set; }
        public string T0001wsd { get; set; }
        public string T0001dt { get; set; }
        public string T0002wsd { get; set; }
        public string T0002dt { get; set; }
        protected void Page_Load(object sender, EventArgs e)
        {
            RealTimeDataBLL realTimeDataBLL = new RealTimeDataBLL();
            List<Winds> ds = realTimeDataBLL.GetList();
            // If GetList returns several rows for one station, the last one processed wins.
            foreach (Winds item in ds)
            {
                if (item.StationId == "T0003")
                {
                   // Joins speed and direction with their units, so WindSpeed 3.2 and
                   // WindDirection 180 give 3.2m/s,180°.
                   T0003wsd = item.WindSpeed + "m/s," + item.WindDirection + "°";
                    // Contains a literal <br/> before the temperature label, as T0001's string
                    // does; T0002's string below has no such break.
                    T0003dt = "台站号:" + item.StationId + ",时间:" + item.DataTime + ",电压：" + item.Voltage + "v,<br/>温度：" + item.AirTemperature + "℃,湿度：" + item.Humidity + "%,风速:" + item.WindSpeed + "m/s,风向:" + item.WindDirection + "°,分钟雨量:" + item.MinuteRainRAT + "mm";

                }
                else if (item.StationId == "T0001")
                {
                    T0001wsd = item.WindSpeed + "m/s," + item.WindDirection + "°";
                    T0001dt = "台站号:" + item.StationId + ",时间:" + item.DataTime + ",电压：" + item.Voltage + "v,<br/>温度：" + item.AirTemperature + "℃,湿度：" + item.Humidity + "%,风速:" + item.WindSpeed + "m/s,风向:" + item.WindDirection + "°,分钟雨量:" + item.MinuteRainRAT + "mm";

                }
                else if (item.StationId == "T0002")
                {
                    T0002wsd = item.WindSpeed + "m/s," + item.WindDirection + "°";
                    T0002dt = "台站号:" + item.StationId + ",时间:" + item.DataTime + ",电压：" + item.Voltage + "v,温度：" + item.AirTemperature + "℃,湿度：" + item.Humidity + "%,风速:" + item.WindSpeed + "m/s,风向:" + item.WindDirection + "°,分钟雨量:" + item.MinuteRainRAT + "mm";
                }



            }
        }


        /// <summary>
        /// Empty handler; the fetch-and-format logic lives in btnAjax_Click1.
        /// </summary>
        protected void btnAjax_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs after Page_Load on a postback that raises it. GetList is therefore called twice in
        /// that request, and these values replace the ones Page_Load has just set.
        /// </summary>
        protected void btnAjax_Click1(object sender, EventArgs e)
        {
            RealTimeDataBLL realTimeDataBLL = new RealTimeDataBLL();
            List<Winds> ds = realTimeDataBLL.GetList();
            foreach (Winds item in ds)
            {
                if (item.StationId == "T0003")
                {
                    T0003wsd = item.WindSpeed + "m/s," + item.WindDirection + "°";
                    T0003dt = "台站号:" + item.StationId + ",时间:" + item.DataTime + ",电压：" + item.Voltage + "v,<br/>温度：" + item.AirTemperature + "℃,湿度：" + item.Humidity + "%,风速:" + item.WindSpeed + "m/s,风向:" + item.WindDirection + "°,分钟雨量:" + item.MinuteRainRAT + "mm";

                }
                else if (item.StationId == "T0001")
                {
                    T0001wsd = item.WindSpeed + "m/s," + item.WindDirection + "°";
                    T0001dt = "台站号:" + item.StationId + ",时间:" + item.DataTime + ",电压：" + item.Voltage + "v,<br/>温度：" + item.AirTemperature + "℃,湿度：" + item.Humidity + "%,风速:" + item.WindSpeed + "m/s,风向:" + item.WindDirection + "°,分钟雨量:" + item.MinuteRainRAT + "mm";

                }
                else if (item.StationId == "T0002")
                {
                    T0002wsd = item.WindSpeed + "m/s," + item.WindDirection + "°";
                    T0002dt = "台站号:" + item.StationId + ",时间:" + item.DataTime + ",电压：" + item.Voltage + "v,<br/>温度：" + item.AirTemperature + "℃,湿度：" + item.Humidity + "%,风速:" + item.WindSpeed + "m/s,风向:" + item.WindDirection + "°,分钟雨量:" + item.MinuteRainRAT + "mm";
                }



            }
        }
    }
}
