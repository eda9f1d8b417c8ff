/*
 * Builds a live wind table. The Ajax button loads every real-time record, keeps the wind speed of
 * eight listed stations in fields, and builds one HTML table row per record into StrHtml, which is
 * shown in lblText. Cell colours come from three static helpers: GetStatus and GetfontColor both
 * test whether the record time is within five minutes of now, and GetColor grades the wind speed.
 * The other button only puts fixed text in the label.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using WeatherStationMonitor.Model;
using WeatherStationMonitor.BLL;
namespace WeatherStationMonitor.iframe
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        public int wp0;
        public int wp10;
        public int wp15;
        public int wp25;

        public string wsQ0009;
        public string wsQ0017;
        public string wsQ0029;
        public string wsQ0043;
        public string wsU0015;
        public string wsU0058;
        public string wsU0062;
        public string wsU0007;
        protected void Page_Load(object sender, EventArgs e)
        {
         
        }

        public string StrHtml
        {
            get;
            set;
        }

        protected void btnAjax_Click(object sender, EventArgs e)
        {
            RealTimeDataBLL realTimeDataBLL = new RealTimeDataBLL();
            List<Winds> list = realTimeDataBLL.GetList();

            StringBuilder stb = new StringBuilder();
            foreach (Winds ws in list)
            {
                // A record whose ID matches none of the eight gets no field but still gets a row
                // below. If an ID repeats, the last record's speed is kept.
                if (ws.StationId=="Q0009")
                {
                    this.wsQ0009 = ws.WindSpeed;
                }
                else if (ws.StationId == "Q0017")
                {
                    this.wsQ0017 = ws.WindSpeed;

                }
                else if (ws.StationId == "Q0029")
                {
                    this.wsQ0029 = ws.WindSpeed;
                }
                else if (ws.StationId == "Q0043")
                {
                    this.wsQ0043 = ws.WindSpeed;
                }
                else if (ws.StationId == "U0015")
                {
                    this.wsU0015 = ws.WindSpeed;
                }
                else if (ws.StationId == "U0058")
                {
                    this.wsU0058 = ws.WindSpeed;
                }
                else if (ws.StationId == "U0062")
                {
                    this.wsU0062 = ws.WindSpeed;
                }
                else if (ws.StationId == "U0007")
                {
                    this.wsU0007 = ws.WindSpeed;
                }

                // Placeholders 0 to 14 fill the fifteen cells in order. {15} is the background of
                // the wind speed cell, from GetColor. {16} is the text colour of the status cell,
                // from GetfontColor, so the status text and its colour both come from the same
                // five-minute test.
                stb.AppendFormat("<tr><td height='28'align='center' >{0}</td><td align='center' style='color:{16}' >{1}</td><td align='center'>{2}</td><td align='center'>{3}</td><td align='center' style='background:{15}'>{4}</td><td align='center'>{5}</td><td align='center'>{6}</td><td align='center'>{7}</td><td align='center'>{8}</td><td align='center'>{9}</td><td align='center'>{10}</td><td align='center'>{11}</td><td align='center'>{12}</td><td align='center'>{13}</td><td align='center'>{14}</td></tr>", ws.StationId, GetStatus(ws.DataTime), ws.DataTime.ToShortTimeString(), ws.Voltage, ws.WindSpeed, ws.WindDirection, ws.WindSpeed2, ws.WindDirection2, ws.WindSpeed10, ws.WindDirection10, ws.WindSpeedMax, ws.WindSpeedMaxDirection, ws.WindSpeedExtre, ws.WindSpeedExtreDirection, ws.WindSpeedExtreTime.ToShortTimeString(), GetColor(ws.WindSpeed), GetfontColor(ws.DataTime));

            }
            this.StrHtml = stb.ToString();
            this.lblText.Text = StrHtml;
            // Registered against UpdatePanel1 so the alert script runs after the partial postback
            // updates the panel.
            ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "ajaxScript", "alert('这是一个Ajax事件的触发');", true);
        }

        protected void btnNonAjax_Click(object sender, EventArgs e)
        {
            this.lblText.Text = "这是一个页面回发刷新事件的触发";
        }


        /// <summary>
        /// Returns the text "true" when the record time is less than five minutes from now in
        /// either direction, and "false" otherwise. This text appears in the table's status cell.
        /// </summary>
        private static string GetStatus(DateTime dateTime)
        {

            DateTime currentDT = DateTime.Now;
            if (Math.Abs((currentDT - dateTime).TotalMinutes) < 5)
            {
                return "true";
            }
            else
            {
                return "false";
            }
        }
        public static string GetColor(string WindSpeed)
        {
            double _WindSpeed = Convert.ToDouble(WindSpeed);
            if (_WindSpeed > 15)
            {
                return "Red";

            }
            else if (10 < _WindSpeed && _WindSpeed < 15)
            {
                return "blue";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Uses the same five-minute window as GetStatus, so a record 2 minutes old gives the green
        /// #28FF28 and one 6 minutes old gives red.
        /// </summary>
        public static string GetfontColor(DateTime dateTime)
        {
            DateTime currentDT = DateTime.Now;
            if (Math.Abs((currentDT - dateTime).TotalMinutes) < 5)
            {
                return "#28FF28";
            }
            else
            {
                return "red";
            }
        }


    }
}
