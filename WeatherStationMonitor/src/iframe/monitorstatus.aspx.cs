/*
 * Renders one table row per current reading for every station and tallies the stations into four
 * speed bands. Each record's wind speed is cut to an integer and counted in wp0, wp10, wp25 or
 * wp50. Its values, with the labels and colours from the static helpers, are formatted into a <tr>
 * appended to StrHtml. Page_Load also sets AutoPlay and AutoPlayStatus from the bands.
 * btnAjax_Click repeats the counting and the rows without touching those two flags, then registers
 * a startup script with UpdatePanel1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;
using System.Text;


namespace WeatherStationMonitor.iframe
{
    public partial class monitorstatus : System.Web.UI.Page
    {

        /// <summary>
        /// Counts stations by truncated speed: below 10, 10 to 24, 25 to 49, and 50 or more. Every
        /// record adds to exactly one counter, so the four counters sum to the number of readings.
        /// </summary>
        public int wp0;
        public int wp10;
        public int wp25;
        public int wp50;

        public string CommStatus;
        

        /// <summary>
        /// Bare &lt;tr&gt; rows with no surrounding table tag. It is empty when no readings come
        /// back.
        /// </summary>
        public string StrHtml { get; set; }

        /// <summary>
        /// Within a request these flags are set but never cleared. AutoPlay becomes "loop" if any
        /// station is below 10 or at 25 and above, and stays empty only when every station is in 10
        /// to 24. AutoPlayStatus becomes "bf()" only when some station is at 25 or more.
        /// </summary>
        public string AutoPlay = "";
        public string AutoPlayStatus = "";
        protected void Page_Load(object sender, EventArgs e)
        {
           // The counters are instance fields shared with btnAjax_Click, so each handler zeroes
           // them before counting. Otherwise, one handler's totals would add onto the other's when
           // both run on the same page instance.
           wp0=0;
           wp10=0;
           wp25=0;
           wp50=0;

            RealTimeDataBLL realBLL = new RealTimeDataBLL();


            List<Winds> list = realBLL.GetList();
            StringBuilder html = new StringBuilder();
             
            foreach (Winds model in list)
            {
                // The wind speed is cut toward zero before bucketing, as in btnAjax_Click. For
                // example, 9.9 becomes 9 and lands in wp0. A non-numeric value throws here and stops
                // the whole table.
                int i = (int)Convert.ToDecimal(model.WindSpeed);
                if(i<10)
                {
                    wp0++;
                    // Calm stations also set "loop", so AutoPlay is empty only when no station
                    // falls outside 10 to 24.
                    AutoPlay="loop";

                }
                else if(10<=i && i<25)
                {
                    wp10++;
                }
                else if (25<=i&& i<50)
                {
                    wp25++;
                    AutoPlay = "loop";
                    AutoPlayStatus ="bf()";
                }
                else if (50 <= i)
                {
                    wp50++;
                    AutoPlay = "loop";
                    AutoPlayStatus = "bf()";
                }


                // Placeholders are out of numeric order. The cells are {0} station, {1} GetStatus
                // text coloured by {13}, {2} time, {3} voltage, {4} speed on background {12}, {14}
                // force level, {5} direction degrees, {15} direction name, {6} minute rain, {7}
                // hour rain on background {17}, and {16} rain class. Then {8} to {11} give
                // temperature, humidity, dew point and pressure. A new argument takes index 18,
                // and btnAjax_Click has its own copy of this call.
                html.AppendFormat("<tr><td height='28'align='center' >{0}</td><td align='center' style='color:{13}'>{1}</td><td align='center'>{2}</td><td align='center'>{3}</td><td align='center'  style='background:{12}' >{4}</td><td align='center'>{14}</td><td align='center'>{5}</td><td align='center'>{15}</td><td align='center'>{6}</td><td align='center'style='background:{17}'  >{7}</td><td  align='center'>{16}</td><td align='center'>{8}</td><td align='center'>{9}</td><td align='center'>{10}</td><td align='center'>{11}</td></tr>",
                model.StationId, GetStatus(model.DataTime), model.DataTime.ToShortTimeString(), model.Voltage, model.WindSpeed,model.WindDirection, model.MinuteRainRAT, model.HourRainRAT, model.AirTemperature, model.Humidity, model.TemperatureDewPoint, model.AirPressure, GetColor(model.WindSpeed), GetfontColor(model.DataTime), GetWindLevel(model.WindSpeed), GetWindGirect(model.WindDirection), GetRainRAT(model.HourRainRAT), GetRainColor(model.HourRainRAT));
            }

            StrHtml = html.ToString();


        }

        /// <summary>
        /// Speeds of 50 or more give "Red", 10 up to 25 give "Orange", and 8 up to 10 give "Blue".
        /// Below 8 and 25 up to 50 give an empty string, which leaves the cell background unset.
        /// </summary>
        public static string GetColor(string WindSpeed)
        {

            double wind = Convert.ToDouble(WindSpeed);
            if (wind >= 50)
            {
                return "Red";
            }
            else if (10 <= wind && wind < 25)
            {
                return "Orange";
            }
            else if (8 <= wind && wind < 10)
            {
                return "Blue";
            }
            return "";
        }

        /// <summary>
        /// Exactly 16 already gives "Red", although GetRainRAT still classes 16 as "大雨". Anything
        /// lower gives a single space.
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
        /// Colours the status cell with the same five-minute absolute-gap test as GetStatus, so
        /// green text goes with "true" and red text with "false".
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
        /// Sixteen-point label from integer degrees. Multiples of 45 get the main name and the gaps
        /// between get the intermediate name. Outside 0 to 359, it gives "北".
        /// </summary>
        public static string GetWindGirect(string windDirect)
        {
            String seWindDirect = "北";

            // Whole-number text only: "12.5" throws a FormatException, and null becomes 0, giving
            // "北".
            int w_windDirect = Convert.ToInt32(windDirect);
            if (w_windDirect == 0 )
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
            else if (w_windDirect == 90 )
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

            return  seWindDirect;
        }


        /// <summary>
        /// Half-open force-level bands [low, high). For example, 10.7 gives "6 级". Speeds of 36.9
        /// and above fall to the final return, the top band.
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
        /// Upper bounds are inclusive. For example, 8 gives "中雨" and 8.01 gives "大雨". Only exactly
        /// 0 gives the no-rain label, and negatives fall to the final single space.
        /// </summary>
        public static string GetRainRAT(string  HourRainRAT)
        {
               double rainRAT = Convert.ToDouble(HourRainRAT);
            if (rainRAT==0)
            {
                return " 无降雨";
            }
            else if(0<rainRAT && rainRAT<=2.5)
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
            else if (16  < rainRAT )
            {
                return "暴雨";
            }
            return " ";
        }
        /// <summary>
        /// Returns the words "true" or "false" as text for cell {1}. Because the gap is absolute, a
        /// timestamp up to five minutes ahead of the server clock counts as current.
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

        protected void Button1_Click1(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Numbers one station's rows in the inclusive BETWEEN window by id from 1, after the WHERE
        /// filter, and keeps numbers start through end inclusive. For example, 1 and 20 give the
        /// first twenty rows.
        /// </summary>
        public static string GetSql1(int start, int end, string datetimeStart, string datetimeEnd, string StationID)
        {

            String strSql = "SELECT * FROM (";
            strSql += "SELECT StationID,DataTime,WindDirection,WindSpeed,WindDirection2,WindSpeed2,WindDirection10,WindSpeed10,WindSpeedMaxDirection,WindSpeedMax,WindSpeedMaxTime,WindSpeedExtreDirection,WindSpeedExtre,WindSpeedExtreTime,RemoteEndPoint,"
                      + "Voltage,InstantStatus,row_number()over(order by id)as num from DZZ31 WHERE  StationID='" + EscapeSql(StationID) + "'";
            strSql +=" AND DataTime BETWEEN '" + EscapeSql(datetimeStart) + "' And '" + EscapeSql(datetimeEnd) + "') as t WHERE t.num>="+start+"and t.num<="+end;
           
            return strSql;
        }

        /// <summary>
        /// Doubles each single quote so "a'b" becomes "a''b". Null passes through and adds no text
        /// when concatenated.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the counters and StrHtml from a fresh read. Unlike Page_Load, it leaves
        /// AutoPlay and AutoPlayStatus as they are, so they keep any value already set on this
        /// instance.
        /// </summary>
        protected void btnAjax_Click(object sender, EventArgs e)
        {
            wp0 = 0;
            wp10 = 0;
            wp25 = 0;
            wp50 = 0;

            RealTimeDataBLL realBLL = new RealTimeDataBLL();


            List<Winds> list = realBLL.GetList();
            StringBuilder html = new StringBuilder();

            foreach (Winds model in list)
            {
                int i = (int)Convert.ToDecimal(model.WindSpeed);
                if (i < 10)
                {
                    wp0++;
                }
                else if (10 <= i && i < 25)
                {
                    wp10++;
                }
                else if (25 <= i && i < 50)
                {
                    wp25++;
                }
                else if (25 <= i)
                {
                    wp50++;
                }


                html.AppendFormat("<tr><td height='28'align='center' >{0}</td><td align='center' style='color:{13}'>{1}</td><td align='center'>{2}</td><td align='center'>{3}</td><td align='center'  style='background:{12}' >{4}</td><td align='center'>{14}</td><td align='center'>{5}</td><td align='center'>{15}</td><td align='center'>{6}</td><td align='center'style='background:{17}'  >{7}</td><td  align='center'>{16}</td><td align='center'>{8}</td><td align='center'>{9}</td><td align='center'>{10}</td><td align='center'>{11}</td></tr>",
                model.StationId, GetStatus(model.DataTime), model.DataTime.ToShortTimeString(), model.Voltage, model.WindSpeed, model.WindDirection, model.MinuteRainRAT, model.HourRainRAT, model.AirTemperature, model.Humidity, model.TemperatureDewPoint, model.AirPressure, GetColor(model.WindSpeed), GetfontColor(model.DataTime), GetWindLevel(model.WindSpeed), GetWindGirect(model.WindDirection), GetRainRAT(model.HourRainRAT), GetRainColor(model.HourRainRAT));
            }

            StrHtml = html.ToString();

            // Ties an empty script under the key "ajaxScript" to UpdatePanel1. With addScriptTags
            // true, it is wrapped in script tags, and tying it to the panel lets it be sent on
            // partial updates of that panel.
            ScriptManager.RegisterStartupScript(this.UpdatePanel1,this.GetType(),"ajaxScript","",true);

        }
    }
}
