/*
 * Builds fifteen-cell table rows into StrHtml for every current reading. Along the way, it copies
 * the raw wind speed of stations "T0001", "T0002" and "T0003" into their own fields. Page_Load and
 * btnAjax_Click run identical bodies over a fresh read. The static helpers classify each record
 * for the cells. GetColor here uses different speed thresholds from the other table pages, with
 * red above 15 and blue strictly between 10 and 15.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;
using System.Text;


namespace WeatherStationMonitor.iframe
{
    public partial class monitorwind : System.Web.UI.Page
    {
        /// <summary>
        /// Raw speed text for the three named stations. A field stays null when its station is
        /// missing from the read. When a station appears twice, the last record wins.
        /// </summary>
        public string wsT0003;
        public string wsT0001;
        public string wsT0002;

        /// <summary>
        /// Rows for all stations returned, not only the three named above.
        /// </summary>
        public string StrHtml { get; set; }
        protected void Page_Load(object sender, EventArgs e)
        {
            RealTimeDataBLL realBLL = new RealTimeDataBLL();


            List<Winds> list = realBLL.GetList();
            StringBuilder html = new StringBuilder();

            foreach (Winds model in list)
            {
                // Each record matches at most one id. Its row below is appended either way.
                if (model.StationId == "T0003")
                {
                    wsT0003 = model.WindSpeed;
                }
                else if (model.StationId == "T0001")
                {
                    wsT0001 = model.WindSpeed;
                }
                else if (model.StationId == "T0002")
                {
                    wsT0002 = model.WindSpeed;
                }



                // Placeholders run out of numeric order. {12} colours the speed cell, {13} colours
                // the status text and {17} colours the hour-rain cell. {14}, {15} and {16} put the
                // force level, direction name and rain class next to the raw speed, direction and
                // hour rain. A new argument takes index 18 and has to be added to btnAjax_Click's
                // copy as well.
                html.AppendFormat("<tr><td height='28'align='center' >{0}</td><td align='center' style='color:{13}'>{1}</td><td align='center'>{2}</td><td align='center'>{3}</td><td align='center'  style='background:{12}' >{4}</td><td align='center'>{14}</td><td align='center'>{5}</td><td align='center'>{15}</td><td align='center'>{6}</td><td align='center'style='background:{17}'  >{7}</td><td  align='center'>{16}</td><td align='center'>{8}</td><td align='center'>{9}</td><td align='center'>{10}</td><td align='center'>{11}</td></tr>",
                model.StationId, GetStatus(model.DataTime), model.DataTime.ToShortTimeString(), model.Voltage, model.WindSpeed, model.WindDirection, model.MinuteRainRAT, model.HourRainRAT, model.AirTemperature, model.Humidity, model.TemperatureDewPoint, model.AirPressure, GetColor(model.WindSpeed), GetfontColor(model.DataTime), GetWindLevel(model.WindSpeed), GetWindGirect(model.WindDirection), GetRainRAT(model.HourRainRAT), GetRainColor(model.HourRainRAT));
            }

            StrHtml = html.ToString();


        }

        /// <summary>
        /// Returns "true" or "false" as text for cell {1}, using the absolute gap, so readings up
        /// to five minutes either side of the server clock count as current.
        /// </summary>
        private static string GetStatus(DateTime dateTime)
        {
            DateTime dt_n = DateTime.Now;



            if (Math.Abs((dt_n - dateTime).TotalMinutes) < 5)
            {
                return "true";
            }

            return "false";
        }

        /// <summary>
        /// Both bounds are strict, so exactly 10 and exactly 15 fall through to the empty string.
        /// For example, 12 gives "blue" and 15.1 gives "Red". A non-numeric string throws.
        /// </summary>
        public static string GetColor(string WindSpeed)
        {

            double wind = Convert.ToDouble(WindSpeed);
            if (wind > 15)
            {
                return "Red";
            }
            else if (10 < wind && wind < 15)
            {
                return "blue";
            }
            return "";
        }


        /// <summary>
        /// Uses the same five-minute test as GetStatus, so green text goes with "true" and red text
        /// with "false".
        /// </summary>
        public static string GetfontColor(DateTime dateTime)
        {
            DateTime dt_n = DateTime.Now;

            if (Math.Abs((dt_n - dateTime).TotalMinutes) < 5)
            {
                return "#28FF28";
            }

            return "red";

        }

        /// <summary>
        /// Integer degrees to sixteen-point label. Out-of-range input gives "北", and a
        /// decimal string throws.
        /// </summary>
        public static string GetWindGirect(string windDirect)
        {
            String seWindDirect = "北";

            // Null becomes 0 here and gives "北".
            int w_windDirect = Convert.ToInt32(windDirect);
            if (w_windDirect == 0)
            {
                seWindDirect = "北";
            }
            else if (0 < w_windDirect && w_windDirect < 45)
            {
                seWindDirect = "东北偏北";
            }
            else if (w_windDirect == 45)
            {
                seWindDirect = "东北";
            }
            else if (45 < w_windDirect && w_windDirect < 90)
            {
                seWindDirect = "东北偏东";
            }
            else if (w_windDirect == 90)
            {
                seWindDirect = "东";
            }
            else if (90 < w_windDirect && w_windDirect < 135)
            {
                seWindDirect = "东南偏东";
            }
            else if (w_windDirect == 135)
            {
                seWindDirect = "东南";
            }
            else if (135 < w_windDirect && w_windDirect < 180)
            {
                seWindDirect = "东南偏南";
            }
            else if (w_windDirect == 180)
            {
                seWindDirect = "南";
            }
            else if (180 < w_windDirect && w_windDirect < 225)
            {
                seWindDirect = "西南偏南";
            }
            else if (w_windDirect == 225)
            {
                seWindDirect = "西南";
            }
            else if (225 < w_windDirect && w_windDirect < 270)
            {
                seWindDirect = "西南偏西";
            }
            else if (w_windDirect == 270)
            {
                seWindDirect = "西";
            }
            else if (270 < w_windDirect && w_windDirect < 315)
            {
                seWindDirect = "西北偏西";
            }
            else if (w_windDirect == 315)
            {
                seWindDirect = "西北";
            }
            else if (315 < w_windDirect && w_windDirect < 360)
            {
                seWindDirect = "西北偏北";
            }

            return seWindDirect;
        }
        /// <summary>
        /// Speed bands are half open, [low, high). For example, 0.2 gives "1 级". Anything 36.9 or
        /// above reaches the final return, the top band.
        /// </summary>
        public static string GetWindLevel(string windSpeed)
        {

            double w_windSpeek = Convert.ToDouble(windSpeed);
            // Negative speeds also land in the first band.
            if (w_windSpeek < 0.2)
            {
                return "0 级";
            }
            else if (0.2 <= w_windSpeek && w_windSpeek < 1.5)
            {
                return "1 级";
            }
            else if (1.5 <= w_windSpeek && w_windSpeek < 3.3)
            {
                return "2 级";
            }
            else if (3.3 <= w_windSpeek && w_windSpeek < 5.4)
            {
                return "3 级";
            }
            else if (5.4 <= w_windSpeek && w_windSpeek < 7.9)
            {
                return "4 级";
            }
            else if (7.9 <= w_windSpeek && w_windSpeek < 10.7)
            {
                return "5 级";
            }
            else if (10.7 <= w_windSpeek && w_windSpeek < 13.8)
            {
                return "6 级";
            }
            else if (13.8 <= w_windSpeek && w_windSpeek < 17.1)
            {
                return "7 级";
            }
            else if (17.1 <= w_windSpeek && w_windSpeek < 20.7)
            {
                return "8 级";
            }
            else if (17.1 <= w_windSpeek && w_windSpeek < 20.7)
            {
                return "8 级";
            }
            else if (20.7 <= w_windSpeek && w_windSpeek < 24.4)
            {
                return "9 级";
            }
            else if (24.4 <= w_windSpeek && w_windSpeek < 28.4)
            {
                return "10 级";
            }
            else if (28.4 <= w_windSpeek && w_windSpeek < 32.6)
            {
                return "11 级";
            }
            else if (32.6 <= w_windSpeek && w_windSpeek < 36.9)
            {
                return "12 级";
            }

            return "12 级";
        }
        /// <summary>
        /// Upper bounds are inclusive. For example, 8 gives "中雨" and 8.01 gives "大雨". Exactly 0
        /// gives the no-rain label, and negative values fall through to the single space.
        /// </summary>
        public static string GetRainRAT(string HourRainRAT)
        {
            double rainRAT = Convert.ToDouble(HourRainRAT);
            if (rainRAT == 0)
            {
                return " 无降雨";
            }
            else if (0 < rainRAT && rainRAT <= 2.5)
            {
                return "小雨";
            }
            else if (2.5 < rainRAT && rainRAT <= 8)
            {
                return "中雨";
            }
            else if (8 < rainRAT && rainRAT <= 16)
            {
                return "大雨";
            }
            else if (16 < rainRAT)
            {
                return "暴雨";
            }
            return " ";
        }
        /// <summary>
        /// The band starts at 16 inclusive, while GetRainRAT's top class starts only above 16.
        /// Values below 16 give a single space.
        /// </summary>
        public static string GetRainColor(string Rain)
        {

            double rain = Convert.ToDouble(Rain);
            if (rain >= 16)
            {
                return "Red";

            }
            return " ";
        }

        /// <summary>
        /// The three ws fields are not cleared first, so a station missing from this read keeps any
        /// value already set on this instance.
        /// </summary>
        protected void btnAjax_Click(object sender, EventArgs e)
        {


            RealTimeDataBLL realBLL = new RealTimeDataBLL();


            List<Winds> list = realBLL.GetList();
            StringBuilder html = new StringBuilder();

            foreach (Winds model in list)
            {
                if (model.StationId == "T0003")
                {
                    wsT0003 = model.WindSpeed;
                }
                else if (model.StationId == "T0001")
                {
                    wsT0001 = model.WindSpeed;
                }
                else if (model.StationId == "T0002")
                {
                    wsT0002 = model.WindSpeed;
                }



                html.AppendFormat("<tr><td height='28'align='center' >{0}</td><td align='center' style='color:{13}'>{1}</td><td align='center'>{2}</td><td align='center'>{3}</td><td align='center'  style='background:{12}' >{4}</td><td align='center'>{14}</td><td align='center'>{5}</td><td align='center'>{15}</td><td align='center'>{6}</td><td align='center'style='background:{17}'  >{7}</td><td  align='center'>{16}</td><td align='center'>{8}</td><td align='center'>{9}</td><td align='center'>{10}</td><td align='center'>{11}</td></tr>",
                model.StationId, GetStatus(model.DataTime), model.DataTime.ToShortTimeString(), model.Voltage, model.WindSpeed, model.WindDirection, model.MinuteRainRAT, model.HourRainRAT, model.AirTemperature, model.Humidity, model.TemperatureDewPoint, model.AirPressure, GetColor(model.WindSpeed), GetfontColor(model.DataTime), GetWindLevel(model.WindSpeed), GetWindGirect(model.WindDirection), GetRainRAT(model.HourRainRAT), GetRainColor(model.HourRainRAT));
            }

            StrHtml = html.ToString();
        }
    }
}
