/*
 * Shows the latest readings for one station. On postback it reads the chosen station id from the
 * posted form, fetches rows through RealTimeDataBLL.GetListMore, and copies a row's fields into
 * public string properties for the markup, turning date-times into text. GetStatus sets CommStatus
 * from how fresh DataTime is. A first load sets none of these properties, so they stay null.
 */
using System;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.dataMonitor2
{
    public class PictMonitor : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        //规定台站编号
        public String queryStationID { get; set; }
        public string StationID { get; set; }
        public string DataTime { get; set; }
        public string CommStatus { get; set; }
        public string WindSpeed { get; set; }
        public string WindDirection { get; set; }
        public string WindSpeed2 { get; set; }
        public string WindDirection2 { get; set; }
        public string WindSpeed10 { get; set; }
        public string WindDirection10 { get; set; }
        public string WindSpeedMax { get; set; }
        public string WindSpeedMaxDirection { get; set; }
        public string WindSpeedMaxTime { get; set; }
        public string WindSpeedExtre { get; set; }
        public string WindSpeedExtreDirection { get; set; }
        public string WindSpeedExtreTime { get; set; }
        public string MinuteRainRAT { get; set; }
        public string HourRainRAT { get; set; }
        public string AirTemperature { get; set; }
        public string AirTemperatureMax { get; set; }
        public string AirTemperatureMaxTime { get; set; }
        public string AirTemperatureMin { get; set; }
        public string AirTemperatureMinTime { get; set; }
        public string Humidity { get; set; }
        public string HumidityMin { get; set; }
        public string HumidityMinTime { get; set; }
        public string VaporPressure { get; set; }
        public string TemperatureDewPoint { get; set; }
        public string AirPressure { get; set; }
        public string AirPressureMax { get; set; }
        public string AirPressureMaxTime { get; set; }
        public string AirPressureMin { get; set; }
        public string AirPressureMinTime { get; set; }
        public string StationName { get; set; }
        public string MechPosition { get; set; }
        public string Voltage { get; set; }
        public string RemoteEndPoint { get; set; }
        public string imageUer = "T0003";
        public string statrionName;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                // The value goes to GetListMore unchanged; if the field is not posted, null is
                // passed.
                queryStationID = Request.Form["page1_jComboBox1_select"];
                RealTimeDataBLL realTimeDataBLL = new RealTimeDataBLL();
                System.Collections.Generic.List<Winds> results = realTimeDataBLL.GetListMore(queryStationID);
                // Every row overwrites all properties, so with several rows the last one is shown.
                // With no rows, the properties keep their null defaults and CommStatus is not set.
                foreach (Winds winds in results)
                {
                    this.StationID = winds.StationId;
                    this.DataTime = winds.DataTime.ToString();
                    this.RemoteEndPoint = winds.RemoteEndPoint;
                    this.Voltage = winds.Voltage;
                    // Called for each row, so CommStatus always matches the row whose DataTime was
                    // just copied.
                    GetStatus(winds.DataTime);
                    this.WindSpeed = winds.WindSpeed;
                    this.WindDirection = winds.WindDirection;
                    this.WindSpeed2 = winds.WindSpeed2;
                    this.WindDirection2 = winds.WindDirection2;
                    this.WindSpeed10 = winds.WindSpeed10;
                    this.WindDirection10 = winds.WindDirection10;
                    this.WindSpeedMax = winds.WindSpeedMax;
                    this.WindSpeedMaxDirection = winds.WindSpeedMaxDirection;
                    // Time values become text with ToString() in the server culture.
                    // HumidityMinTime below uses ToShortTimeString and so shows only the time of
                    // day.
                    this.WindSpeedMaxTime = winds.WindSpeedMaxTime.ToString();
                    this.WindSpeedExtre = winds.WindSpeedExtre;
                    this.WindSpeedExtreDirection = winds.WindSpeedExtreDirection;
                    this.WindSpeedExtreTime = winds.WindSpeedExtreTime.ToString();
                    this.MinuteRainRAT = winds.MinuteRainRAT;
                    this.HourRainRAT = winds.HourRainRAT;
                    this.AirTemperature = winds.AirTemperature;
                    this.AirTemperatureMax = winds.AirTemperatureMax;
                    this.AirTemperatureMaxTime = winds.AirTemperatureMaxTime.ToString();
                    this.AirTemperatureMin = winds.AirTemperatureMin;
                    this.AirTemperatureMinTime = winds.AirTemperatureMinTime.ToString();
                    this.Humidity = winds.Humidity;
                    this.HumidityMin = winds.HumidityMin;
                    this.HumidityMinTime = winds.HumidityMinTime.ToShortTimeString();
                    this.VaporPressure = winds.VaporPressure;
                    this.TemperatureDewPoint = winds.TemperatureDewPoint;
                    this.AirPressure = winds.AirPressure;
                    this.AirPressureMax = winds.AirPressureMax;
                    this.AirPressureMaxTime = winds.AirPressureMaxTime.ToString();
                    this.AirPressureMin = winds.AirPressureMin;
                    this.AirPressureMinTime = winds.AirPressureMinTime.ToString();
                    this.StationName = winds.StationName;
                    this.MechPosition = winds.MechPosition;
                    imageUer = "T0003";
                }
            }  
        }

        /// <summary>
        /// Uses the same five-minute rule as the map page's icon: if |now − DataTime| is under 5
        /// minutes, CommStatus gets the connected text, otherwise the disconnected one. So 4.9
        /// minutes either side counts as connected, and 5.0 does not.
        /// </summary>
        private void GetStatus(DateTime dateTime)
        {
            if (System.Math.Abs((DateTime.Now - dateTime).TotalMinutes) < 5)
            {
                this.CommStatus = "连接";
            }
            else
            {
                this.CommStatus = "断开";
            }
        }
    }
}
