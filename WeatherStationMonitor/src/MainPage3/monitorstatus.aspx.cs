/*
 * Fills public fields for one page request from two sources. The current readings are scanned for
 * the record whose station id is "T0001". Its raw values and derived labels (rain class, force
 * level, direction name) go into the out* fields. The history table is then queried for the last
 * eleven minutes, and each measurement is joined into a comma-terminated string in the str*
 * fields. Page_Load and btnAjax_Click run the same two steps, and the static helpers each map one
 * raw value to a label, colour or SQL string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;


namespace WeatherStationMonitor.MainPage3
{
    public partial class monitorstatus : System.Web.UI.Page
    {

        public int wp0;
        public int wp10;
        public int wp25;
        public int wp50;
        public string CommStatus;


        /// <summary>
        /// Raw text and derived labels of the "T0001" reading. They stay null when no such record
        /// is returned. When several records match, the last one in list order wins, because the
        /// loop never breaks.
        /// </summary>
        public string outWindSpeed;
        public string outWindSpeedLevel;
        public string outWindDirection;
        public string outWindDirectionDir;
        public string outAirTemperature;
        public string outHumidity;
        public string outDateTime;
        public string outMinuteRainRAT;
        public string outHourRainRAT;
        public string outHourRainRATLevel;

        /// <summary>
        /// Chart series built from history rows, one item per row and each followed by a comma. For
        /// example, times give "'10:01','10:02'," and numbers give "3.2,4.1,". Each series is empty
        /// when the query returns no rows.
        /// </summary>
        public string strAirTemperature;
        public string strHumidity;
        public string strDataTime;
        public string strWindSpeed;
        public string strMinuteRainRAT;

        public string StrHtml { get; set; }

        public string AutoPlay = "";
        public string AutoPlayStatus = "";
        
        protected void Page_Load(object sender, EventArgs e)
        {

          
            RealTimeDataBLL realBLL = new RealTimeDataBLL();


            List<Winds> list = realBLL.GetList();

            foreach (Winds model in list)
            {
                // Exact, case-sensitive match. Records from any other station are skipped and
                // affect none of the fields.
                if (model.StationId=="T0001")
                {
                    this.outAirTemperature = model.AirTemperature;
                    this.outDateTime = model.DataTime.ToString();
                    this.outHumidity = model.Humidity;
                    this.outWindSpeed = model.WindSpeed.ToString();
                    this.outWindDirection = model.WindDirection;
                    this.outMinuteRainRAT = model.MinuteRainRAT;

                    this.outHourRainRAT=model.HourRainRAT;
                    // These helpers parse text, so a value that is not a number throws and aborts
                    // the request. Null parses as 0, giving " 无降雨", "0 级" and "北".
                    this.outHourRainRATLevel = GetRainRAT(model.HourRainRAT);
                    this.outWindSpeedLevel = GetWindLevel(model.WindSpeed);
                    this.outWindDirectionDir = GetWindGirect(model.WindDirection);
                }
            }

            //遍历添加数组，为前台绘图提供数据  
            DateTime DateEnd = DateTime.Now;
            // Because GetSql2 uses strict comparisons, a row stamped exactly at either end of this
            // window is left out.
            DateTime DateStart = DateTime.Now.AddMinutes(-11);
            // Both bounds are formatted with the server's current culture, so the database has to
            // read that text as a date for the filter to work.
            String strSql = GetSql2(DateStart.ToString(), DateEnd.ToString());
            hisdataBLL his = new hisdataBLL();
            List<Winds> listHis = his.GetList(strSql);
            StringBuilder htmlDataTime = new StringBuilder();
            StringBuilder htmlWindSpeed = new StringBuilder();
            StringBuilder htmlAirTemperature = new StringBuilder();
            StringBuilder htmlHumidity = new StringBuilder();
            StringBuilder htmlMinuteRainRAT = new StringBuilder();
            foreach (Winds model in listHis)
            {
                // The date is dropped, so with a short pattern such as 10:05, two rows in the same
                // minute get the same label. The quotes make each label a string item in the list.
                htmlDataTime.AppendFormat("'{0}',",model.DataTime.ToShortTimeString());
                // Numbers are written unquoted. A null value formats as empty text, leaving an
                // empty slot such as "3.2,,4.1,".
                htmlWindSpeed.AppendFormat("{0},", model.WindSpeed);
                htmlAirTemperature.AppendFormat("{0},", model.AirTemperature);
                htmlHumidity.AppendFormat("{0},", model.Humidity);
                htmlMinuteRainRAT.AppendFormat("{0},", model.MinuteRainRAT);
            }
            this.strDataTime = htmlDataTime.ToString();
            this.strWindSpeed = htmlWindSpeed.ToString();
            this.strAirTemperature = htmlAirTemperature.ToString();
            this.strHumidity = htmlHumidity.ToString();
            this.strMinuteRainRAT = htmlMinuteRainRAT.ToString();

        }



        /// <summary>
        /// Repeats the whole Page_Load body on the same fields, so a change to either copy has to
        /// be made in both to keep the outputs alike.
        /// </summary>
        protected void btnAjax_Click(object sender, EventArgs e)
        {

            RealTimeDataBLL realBLL = new RealTimeDataBLL();

            List<Winds> list = realBLL.GetList();

            //遍历添加实时数据
            foreach (Winds model in list)
            {
                if (model.StationId == "T0001")
                {
                    this.outAirTemperature = model.AirTemperature;
                    this.outDateTime = model.DataTime.ToString();
                    this.outHumidity = model.Humidity;
                    this.outWindSpeed = model.WindSpeed.ToString();
                    this.outWindDirection = model.WindDirection;
                    this.outMinuteRainRAT = model.MinuteRainRAT;

                    this.outHourRainRAT = model.HourRainRAT;
                    this.outHourRainRATLevel = GetRainRAT(model.HourRainRAT);
                    this.outWindSpeedLevel = GetWindLevel(model.WindSpeed);
                    this.outWindDirectionDir = GetWindGirect(model.WindDirection);
                }
            }

            //遍历添加数组，为前台绘图提供数据  
            DateTime DateEnd = DateTime.Now;
            DateTime DateStart = DateTime.Now.AddMinutes(-11);
            String strSql = GetSql2(DateStart.ToString(), DateEnd.ToString());
            hisdataBLL his = new hisdataBLL();
            List<Winds> listHis = his.GetList(strSql);
            StringBuilder htmlDataTime = new StringBuilder();
            StringBuilder htmlWindSpeed = new StringBuilder();
            StringBuilder htmlAirTemperature = new StringBuilder();
            StringBuilder htmlHumidity = new StringBuilder();
            StringBuilder htmlMinuteRainRAT = new StringBuilder();
            foreach (Winds model in listHis)
            {
                htmlDataTime.AppendFormat("'{0}',", model.DataTime.ToShortTimeString());
                htmlWindSpeed.AppendFormat("{0},", model.WindSpeed);
                htmlAirTemperature.AppendFormat("{0},", model.AirTemperature);
                htmlHumidity.AppendFormat("{0},", model.Humidity);
                htmlMinuteRainRAT.AppendFormat("{0},", model.MinuteRainRAT);
            }
            this.strDataTime = htmlDataTime.ToString();
            this.strWindSpeed = htmlWindSpeed.ToString();
            this.strAirTemperature = htmlAirTemperature.ToString();
            this.strHumidity = htmlHumidity.ToString();
            this.strMinuteRainRAT = htmlMinuteRainRAT.ToString();

        }



        /// <summary>
        /// Both bounds are strict. Rows come back in id order, which is the order the str* series
        /// follow. Each bound passes through EscapeSql before it is placed inside single quotes.
        /// </summary>
        public static string GetSql2(string datetimeStart, string datetimeEnd)
        {



            String strSql = "SELECT *   from T_HisData WHERE  DataTime > '" + EscapeSql(datetimeStart) + "' And  DataTime < '" + EscapeSql(datetimeEnd) + "' ORDER BY id;";

            return strSql;
        }

        /// <summary>
        /// Speeds of 50 or more give "Red", 10 up to 25 give "Orange", and 8 up to 10 give "Blue".
        /// Everything else, including below 8 and 25 up to 50, gives an empty string. A non-numeric
        /// string throws.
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
        /// Exactly 16 already counts, so 16 gives "Red" here while GetRainRAT still classes 16 as
        /// "大雨". Below 16 the result is a single space, not an empty string.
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
        /// The gap is taken as an absolute value, so timestamps up to five minutes ahead of the
        /// server clock count as current too. For example, a reading 4.9 minutes old gives
        /// "#28FF28" and one 5 minutes old gives "red".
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
        /// A value equal to a multiple of 45 gives the main point name, and a value strictly
        /// between two multiples gives the name of that span. For example, 100 lies between 90 and
        /// 135 and gives "东南偏东".
        /// </summary>
        public static string GetWindGirect(string windDirect)
        {

            // Values outside 0 to 359 match no branch and keep "北".
            String seWindDirect = "北";
            // Only whole-number text parses: "12.5" throws a FormatException, and null becomes 0.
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
        /// Bands are closed at the bottom and open at the top, so 5.4 gives "4 级" while 5.39 gives
        /// "3 级". Negative speeds land in the first branch.
        /// </summary>
        public static string GetWindLevel(string windSpeed)
        {

            double w_windSpeek = Convert.ToDouble(windSpeed);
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
        /// Rain bands are open at the bottom and closed at the top, the reverse of GetWindLevel.
        /// For example, 2.5 gives "小雨" and 2.51 gives "中雨". Only exactly 0 gives the no-rain label,
        /// which has a leading space.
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
            // Negative values, which no band covers, end here with a single space.
            return " ";
        }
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
        /// Numbers one station's rows inside the inclusive BETWEEN window by id, starting at 1, and
        /// keeps numbers start through end, both included. For example, start 21 and end 40 select
        /// the second block of twenty rows. The WHERE filter applies before row_number, so only
        /// filtered rows are counted. start and end are ints and go into the text unquoted.
        /// </summary>
        public static string GetSql1(int start, int end, string datetimeStart, string datetimeEnd, string StationID)
        {

            String strSql = "SELECT * FROM (";
            strSql += "SELECT StationID,DataTime,WindDirection,WindSpeed,WindDirection2,WindSpeed2,WindDirection10,WindSpeed10,WindSpeedMaxDirection,WindSpeedMax,WindSpeedMaxTime,WindSpeedExtreDirection,WindSpeedExtre,WindSpeedExtreTime,RemoteEndPoint,"
                      + "Voltage,InstantStatus,row_number()over(order by id)as num from DZZ31 WHERE  StationID='" + EscapeSql(StationID) + "'";
            strSql += " AND DataTime BETWEEN '" + EscapeSql(datetimeStart) + "' And '" + EscapeSql(datetimeEnd) + "') as t WHERE t.num>=" + start + "and t.num<=" + end;

            return strSql;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its literal; for example, "a'b"
        /// becomes "a''b". Null passes through, and concatenating null adds no text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
