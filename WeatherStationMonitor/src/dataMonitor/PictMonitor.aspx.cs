/*
 * On a postback, this looks up the real-time wind record for the station chosen in the posted
 * form. It copies that record's fields into the page's public string properties, along with a
 * connection status and a short station name. Page_Load does the lookup and calls GetStatus for
 * each record, which compares the record's time with the server clock.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WeatherStationMonitor.Model;
using WeatherStationMonitor.BLL;

namespace WeatherStationMonitor.dataMonitor
{
    public partial class PictMonitor : System.Web.UI.Page
    {
        public string imageUer = "T0003";

        public string statrionName;

        public string queryStationID { get; set; }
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
        public string Voltage { get; set; }
        public string RemoteEndPoint { get; set; }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack)
            {
                // The station ID comes straight from the posted form field. If the field is
                // absent, the value is null and is passed on unchanged.
                queryStationID = Request.Form["page9_jComboBox1_select"];

                RealTimeDataBLL realtimedata = new RealTimeDataBLL();
                List<Winds> list = realtimedata.GetList(queryStationID);
                // Every record overwrites the same properties, so with several records the page
                // ends up with the last one. With no records, all properties keep their defaults:
                // null, and imageUer keeps its initial value.
                foreach (Winds ws in list)
                {
                    this.StationID = ws.StationId;
                    this.DataTime = ws.DataTime.ToString();
                    this.RemoteEndPoint = ws.RemoteEndPoint;
                    this.Voltage = ws.Voltage;
                    GetStatus(ws.DataTime);
                    this.WindSpeed = ws.WindSpeed;
                    this.WindDirection = ws.WindDirection;
                    this.WindSpeed2 = ws.WindSpeed2;
                    this.WindDirection2 = ws.WindDirection2;
                    this.WindSpeed10 = ws.WindSpeed10;
                    this.WindDirection10 = ws.WindDirection10;
                    this.WindSpeedMax = ws.WindSpeedMax;
                    this.WindSpeedMaxDirection = ws.WindSpeedMaxDirection;
                    this.WindSpeedMaxTime = ws.WindSpeedMaxTime.ToString();
                    this.WindSpeedExtre = ws.WindSpeedExtre;
                    this.WindSpeedExtreDirection = ws.WindSpeedExtreDirection;
                    this.WindSpeedExtreTime = ws.WindSpeedExtreTime.ToString();
                    imageUer = "T0003";
                    // Takes three characters starting at index 2, so "Q0009" gives "009". An ID
                    // shorter than five characters throws ArgumentOutOfRangeException.
                    statrionName = ws.StationId.Substring(2, 3);

                }
            }

        }

        /// <summary>
        /// Sets CommStatus to the "connected" text when the record time is within five minutes of
        /// now in either direction, and to the "disconnected" text otherwise. A record 3 minutes
        /// old counts as connected, while one 7 minutes old, or exactly 5 minutes old, counts as
        /// disconnected.
        /// </summary>
        private void GetStatus(DateTime dateTime)
        {
            DateTime currentDT = DateTime.Now;
            if (Math.Abs((currentDT - dateTime).TotalMinutes) < 5)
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
