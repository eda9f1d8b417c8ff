/*
 * Code-behind for a weather station status page that turns one station's latest reading into
 * display strings and builds short history series for charts. On the first load, and when
 * btnAjax_Click runs, it asks RealTimeDataBLL for station "T0001". On a postback it uses the
 * station chosen in the posted form instead. Each returned record is copied into the page's public
 * string properties. GetStatus, GetWindLevel, GetWindGirect and GetRainRAT turn raw values into
 * status, wind force, compass and rain labels. The first load and the button handler also read the
 * last eleven minutes from T_HisData through GetSql and hisdataBLL, and turn them into
 * comma-separated time and temperature lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.MainPage4
{
    public partial class monitorstatus : System.Web.UI.Page
    {
        /// <summary>
        /// Station code passed to RealTimeDataBLL.GetListMore. It is set to "T0001" on the first
        /// load and in btnAjax_Click, and on a postback it comes from the posted form.
        /// </summary>
        public string queryStationID { get; set; }
        public string StationID { get; set; }
        public string DataTime { get; set; }
        public string CommStatus { get; set; }
        public string WindSpeed { get; set; }
        public string WindSpeedLevel { get; set; }
        public string WindDirection { get; set; }
        public string WindDirection16 { get; set; }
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
        public string MinuteRainRATLevel { get; set; }
        public string AirTemperature { get; set; }
        public string AirTemperatureMax { get; set; }
        public string AirTemperatureMaxTime { get; set; }
        public string AirTemperatureMin { get; set; }
        public string AirTemperatureMinTime { get; set; }
        public string Humidity { get; set; }
        /// <summary>
        /// Complement of the integer humidity, so that humidity and minusHumidity add up to 100.
        /// For example, a humidity of "65" gives 35.
        /// </summary>
        public int minusHumidity { get; set; }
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
        /// <summary>
        /// Despite its name, this holds the record's RemoteEndPoint value. It is filled only on the
        /// first load and in btnAjax_Click.
        /// </summary>
        public string strDateTime { get; set; }

        /// <summary>
        /// Comma-separated list of quoted short times, one per history row, such as
        /// "'10:01','10:02',". The list keeps its trailing comma.
        /// </summary>
        public string str1DateTime;
        public string strAirTemperature;
      
        
        public string statrionName;
        /// <summary>
        /// Colour text set by GetStatus together with CommStatus. It is "#28FF28" when the station
        /// counts as connected and "Red" otherwise.
        /// </summary>
        public string StatusColour;

        /// <summary>
        /// Starts as "T0003", and every record loop assigns the same value again.
        /// </summary>
        public string imageUer = "T0003";

        

        #region 页面加载

        /// <summary>
        /// Both branches loop over the list that GetListMore returns, and every record overwrites
        /// the same properties, so the last record's values remain. If the list is empty, the
        /// string properties stay null and minusHumidity stays 0.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
          

            if (this.IsPostBack)//如果是重新加载
            {
                // Request.Form gives null when the posted form has no field with this name, and
                // that null is then passed straight to GetListMore.
                queryStationID=Request.Form["page1_jComboBox1_select"];
                RealTimeDataBLL bll = new RealTimeDataBLL();
                List<Winds> BllList = bll.GetListMore(queryStationID);
                foreach (Winds rw in BllList)
                {
                    StationID = rw.StationId;
                    DataTime =rw.DataTime.ToString();
                    Voltage = rw.Voltage;
                    // Called for each record, so CommStatus and StatusColour end up matching the
                    // last record's timestamp.
                    GetStatus(rw.DataTime);
                    WindSpeed = rw.WindSpeed;
                    WindSpeedLevel = GetWindLevel(rw.WindSpeed);
                    WindDirection = rw.WindDirection;
                    WindSpeed2 = rw.WindSpeed2;
                    WindDirection2 = rw.WindDirection2;
                    WindSpeed10 = rw.WindSpeed10;
                    WindDirection10 = rw.WindDirection10;
                    WindSpeedMax = rw.WindSpeedMax;
                    WindSpeedMaxDirection = rw.WindSpeedMaxDirection;
                    // This branch formats the timestamps with ToString(), which gives the full
                    // date and time. The first-load branch uses ToShortTimeString(), which gives
                    // the time only.
                    WindSpeedMaxTime =rw.WindSpeedMaxTime.ToString();
                    WindSpeedExtre = rw.WindSpeedExtre;
                    WindSpeedExtreDirection = rw.WindSpeedExtreDirection;
                    WindSpeedExtreTime =rw.WindSpeedExtreTime.ToString();
                    MinuteRainRAT = rw.MinuteRainRAT;
                    HourRainRAT = rw.HourRainRAT;
                    AirTemperature = rw.AirTemperature;
                    AirTemperatureMax = rw.AirTemperatureMax;
                    AirTemperatureMaxTime = rw.AirTemperatureMaxTime.ToString();
                    AirTemperatureMin = rw.AirTemperatureMin;
                    AirTemperatureMinTime =rw.AirTemperatureMinTime.ToString();
                    Humidity = rw.Humidity;
                    // Convert.ToInt32 on a string accepts only whole numbers. "65" gives 35 here,
                    // "65.5" throws a FormatException, and null converts to 0, which gives 100.
                    minusHumidity = 100 - Convert.ToInt32(rw.Humidity);
                    HumidityMin = rw.HumidityMin;
                    HumidityMinTime =rw.HumidityMinTime.ToShortTimeString();
                    VaporPressure = rw.VaporPressure;
                    TemperatureDewPoint = rw.TemperatureDewPoint;
                    AirPressure = rw.AirPressure;
                    AirPressureMax = rw.AirPressureMax;
                    AirPressureMaxTime =rw.AirPressureMaxTime.ToString();
                    AirPressureMin = rw.AirPressureMin;
                    AirPressureMinTime =rw.AirPressureMinTime.ToString();
                    StationName = rw.StationName;
                    MechPosition = rw.MechPosition;
                    imageUer = "T0003";
                    
                }
               
            }
            else
            {
                RealTimeDataBLL bll = new RealTimeDataBLL();
                // A first request has no posted selection, so the page opens on station "T0001".
                queryStationID = "T0001";
                List<Winds> BllList = bll.GetListMore(queryStationID);
                foreach (Winds rw in BllList)
                {
                    StationID = rw.StationId;
                    DataTime =rw.DataTime.ToString();
                    // Stored as text exactly as the record holds it.
                    strDateTime = rw.RemoteEndPoint;
                    Voltage = rw.Voltage;
                    GetStatus(rw.DataTime);
                    WindSpeed = rw.WindSpeed;
                    WindSpeedLevel = GetWindLevel(rw.WindSpeed);
                    WindDirection = rw.WindDirection;
                    WindDirection16 = GetWindGirect(rw.WindDirection);
                    WindSpeed2 = rw.WindSpeed2;
                    WindDirection2 = rw.WindDirection2;
                    WindSpeed10 = rw.WindSpeed10;
                    WindDirection10 = rw.WindDirection10;
                    WindSpeedMax = rw.WindSpeedMax;
                    WindSpeedMaxDirection = rw.WindSpeedMaxDirection;
                    WindSpeedMaxTime =rw.WindSpeedMaxTime.ToShortTimeString();
                    WindSpeedExtre = rw.WindSpeedExtre;
                    WindSpeedExtreDirection = rw.WindSpeedExtreDirection;
                    WindSpeedExtreTime =rw.WindSpeedExtreTime.ToShortTimeString();
                    MinuteRainRAT = rw.MinuteRainRAT;
                    HourRainRAT = rw.HourRainRAT;
                    MinuteRainRATLevel = GetRainRAT(rw.HourRainRAT);
                    AirTemperature = rw.AirTemperature;
                    AirTemperatureMax = rw.AirTemperatureMax;
                    AirTemperatureMaxTime =rw.AirTemperatureMaxTime.ToShortTimeString();
                    AirTemperatureMin = rw.AirTemperatureMin;
                    AirTemperatureMinTime =rw.AirTemperatureMinTime.ToShortTimeString();
                    Humidity = rw.Humidity;
                    minusHumidity = 100 - Convert.ToInt32(rw.Humidity);
                    HumidityMin = rw.HumidityMin;
                    HumidityMinTime =rw.HumidityMinTime.ToShortTimeString();
                    VaporPressure = rw.VaporPressure;
                    TemperatureDewPoint = rw.TemperatureDewPoint;
                    AirPressure = rw.AirPressure;
                    AirPressureMax = rw.AirPressureMax;
                    AirPressureMaxTime =rw.AirPressureMaxTime.ToShortTimeString();
                    AirPressureMin = rw.AirPressureMin;
                    AirPressureMinTime =rw.AirPressureMinTime.ToShortTimeString();
                    StationName = rw.StationName;
                    MechPosition = rw.MechPosition;

                    imageUer = "T0003";
                   
                }
                DateTime DateTimeNow = DateTime.Now;
                // Eleven minutes back from a second call to DateTime.Now. Both bounds are turned
                // into text with DateTime.ToString(), which uses the current culture.
                DateTime DateTimeStart = DateTime.Now.AddMinutes(-11);
                // GetSql makes both bounds exclusive, so a row stamped exactly at either end is
                // left out.
                string sqlStr = GetSql(DateTimeStart.ToString(), DateTimeNow.ToString());
                hisdataBLL Bllhisdata = new hisdataBLL();
                List<Winds> Winds1MinList = Bllhisdata.GetList(sqlStr);
                StringBuilder sb = new StringBuilder();
                StringBuilder sb1 = new StringBuilder();
                StringBuilder sb2 = new StringBuilder();
                StringBuilder sb3 = new StringBuilder();
                StringBuilder sb4 = new StringBuilder();
                // Rows arrive ordered by id, and each one adds a single entry to every builder.
                // Only sb and sb2 are read afterwards. An empty result leaves both output strings
                // empty.
                foreach (Winds rw in Winds1MinList)
                {
                    // The time is wrapped in single quotes and followed by a comma, so the list
                    // reads like a literal of quoted strings, for example "'10:01',".
                    sb.AppendFormat("'{0}',", rw.DataTime.ToShortTimeString());
                    sb1.AppendFormat("{0},", rw.WindSpeed);
                    sb2.AppendFormat("{0},", rw.AirTemperature);
                    sb3.AppendFormat("{0},", rw.Humidity);
                    sb4.AppendFormat("{0},", rw.MinuteRainRAT);
                }
                str1DateTime = sb.ToString();
                // Plain numbers with a trailing comma, such as "21.5,21.6,", in the same order as
                // str1DateTime.
                strAirTemperature = sb2.ToString();
            }
        }

        #endregion



        #region 获取通信状态

        /// <summary>
        /// Measures the gap between the reading time and the server's current local time. Math.Abs
        /// makes a timestamp up to five minutes in the future count as connected too. For example,
        /// a gap of 4.9 minutes sets "连接" and a green colour, while exactly 5.0 minutes falls into
        /// the else branch.
        /// </summary>
        private void GetStatus(DateTime dateTime)
        {
            DateTime currentDT = DateTime.Now;
            if (Math.Abs((currentDT - dateTime).TotalMinutes) < 5)
            {
                CommStatus = "连接";
                StatusColour = "#28FF28";
            }
            else
            {
                CommStatus = "断开";
                StatusColour = "Red";
            }
        }

        #endregion

       

        #region 左右翻页及超链接


        /// <summary>
        /// Builds a paged query over T_HisData. The inner select numbers the rows by id, starting
        /// at 1, within a DataTime range that BETWEEN makes inclusive at both ends. The outer
        /// filter keeps the row numbers from start to end, both included. For example, start=11 and
        /// end=20 gives the second block of ten rows.
        /// </summary>
        public static string GetSql2(int start,int end,string datetimeStart, string datetimeEnd)
        {
            // The date strings go through EscapeSql before they are placed between quotes. The
            // integer bounds are appended directly.
            string sql = "SELECT * FROM (SELECT StationID,DataTime,WindDirection,WindSpeed,WindDirection2,WindSpeed2,WindDirection10,WindSpeed10,WindSpeedMaxDirection,WindSpeedMax,WindSpeedMaxTime,WindSpeedExtreDirection,WindSpeedExtre,WindSpeedExtreTime,MinuteRainRAT,HourRainRAT,AirTemperature,AirTemperatureMax,AirTemperatureMaxTime,AirTemperatureMin,AirTemperatureMinTime,Humidity,HumidityMin,HumidityMinTime,VaporPressure,TemperatureDewPoint,AirPressure,AirPressureMax,AirPressureMaxTime,AirPressureMin,AirPressureMinTime,RemoteEndPoint,Voltage,InstantStatus,row_number()over(order by id)as num from T_HisData WHERE  DataTime BETWEEN '" + EscapeSql(datetimeStart) + "' And '" + EscapeSql(datetimeEnd) + "') as t WHERE t.num>=" + start + "and t.num<=" + end;
            return sql;
        }

        /// <summary>
        /// Selects every T_HisData column for rows strictly between the two bounds, ordered by id.
        /// Page_Load and btnAjax_Click rely on that order for their chart series.
        /// </summary>
        public static string GetSql(string datetimeStart, string datetimeEnd)
        {

            // Both bounds are wrapped in single quotes after escaping. A null bound becomes empty
            // text when it is concatenated.
            string sql = "SELECT *   from T_HisData WHERE  DataTime > '" + EscapeSql(datetimeStart) + "' And  DataTime < '" + EscapeSql(datetimeEnd) + "' ORDER BY id;";
            return sql;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal. For example,
        /// "a'b" becomes "a''b". A null value is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion


        #region 风向字节

        /// <summary>
        /// Maps degrees to a 16-point label. Exact multiples of 45 get the main direction, and
        /// anything strictly between two of them gets the in-between label. For example, 100 gives
        /// "东南偏东" and 135 gives "东南". Convert.ToInt32 accepts only whole-number text, so "100.5"
        /// throws a FormatException. Below 0 or from 360 up, it gives "北".
        /// </summary>
        public static string GetWindGirect(string windDirect)
        {
            string seWindDirect = "北";
            // Convert.ToInt32 turns a null string into 0, so a missing direction gives "北".
            int windDirectint = Convert.ToInt32(windDirect);
            if (windDirectint == 0)
            {
                seWindDirect = "北";
            }
            else if (windDirectint > 0 && windDirectint < 45)
            {
                seWindDirect = "东北偏北";
            }
            else if (windDirectint == 45)
            {
                seWindDirect = "东北";
            }
            else if (windDirectint > 45 && windDirectint < 90)
            {
                seWindDirect = "东北偏东";
            }
            else if (windDirectint == 90)
            {
                seWindDirect = "东";
            }
            else if (windDirectint > 90 && windDirectint < 135)
            {
                seWindDirect = "东南偏东";
            }
            else if (windDirectint == 135)
            {
                seWindDirect = "东南";
            }
            else if (windDirectint > 135 && windDirectint < 180)
            {
                seWindDirect = "东南偏南";
            }
            else if (windDirectint == 180)
            {
                seWindDirect = "南";
            }
            else if (windDirectint > 180 && windDirectint < 225)
            {
                seWindDirect = "西南偏南";
            }
            else if (windDirectint == 225)
            {
                seWindDirect = "西南";
            }
            else if (windDirectint > 225 && windDirectint < 270)
            {
                seWindDirect = "西南偏西";
            }

            else if (windDirectint == 270)
            {
                seWindDirect = "西";
            }
            else if (windDirectint > 270 && windDirectint < 315)
            {
                seWindDirect = "西北偏西";
            }
            else if (windDirectint == 315)
            {
                seWindDirect = "西北";
            }
            else if (windDirectint > 315 && windDirectint < 360)
            {
                seWindDirect = "西北偏北";
            }
            return seWindDirect;
        }

        #endregion

        #region 风级
        public static string GetWindLevel(string windSpeed)
        {
            // A null string converts to 0.0, which gives "0 级".
            double winSpeed1 = Convert.ToDouble(windSpeed);
            if (winSpeed1 < 0.2)
            {
                return "0 级";
            }
            if (0.2 <= winSpeed1 && winSpeed1 < 1.5)
            {
                return "1 级";
            }
            if (1.5 <= winSpeed1 && winSpeed1 < 3.3)
            {
                return "2 级";
            }
            if (3.3 <= winSpeed1 && winSpeed1 < 5.4)
            {
                return "3 级";
            }
            if (5.4 <= winSpeed1 && winSpeed1 < 7.9)
            {
                return "4 级";
            }
            if (7.9 <= winSpeed1 && winSpeed1 < 10.7)
            {
                return "5 级";
            }
            if (10.7 <= winSpeed1 && winSpeed1 < 13.8)
            {
                return "6 级";
            }
            if (13.8 <= winSpeed1 && winSpeed1 < 17.1)
            {
                return "7 级";
            }
            if (17.1 <= winSpeed1 && winSpeed1 < 20.7)
            {
                return "8 级";
            }
            if (20.7 <= winSpeed1 && winSpeed1 < 24.4)
            {
                return "9 级";
            }
            if (24.4 <= winSpeed1 && winSpeed1 < 28.4)
            {
                return "10 级";
            }
            if (28.4 <= winSpeed1 && winSpeed1 < 32.6)
            {
                return "11 级";
            }
            if (32.6 <= winSpeed1 && winSpeed1 < 36.9)
            {
                return "12 级";
            }
            // Speeds of 36.9 and above fall through every band and get the same top label as the
            // last band.
            return "12 级";
        }
        #endregion

        #region 降雨等级
        /// <summary>
        /// Classifies the hourly rain figure it is given. The bands are 0, then (0, 2.5], (2.5, 8],
        /// (8, 16] and anything above 16. For example, 2.5 gives "小雨" and 2.6 gives "中雨".
        /// </summary>
        public static string GetRainRAT(string HourRainRAT)
        {
            double Rain = Convert.ToDouble(HourRainRAT);
            if (Rain == 0)
            {
                // The label begins with a space.
                return " 无降雨";

            }
            if (0 < Rain && Rain <= 2.5)
            {
                return "小雨";
            }
            if (2.5 < Rain && Rain <= 8)
            {
                return "中雨";
            }
            if (8 < Rain && Rain <= 16)
            {
                return "大雨";
            }
            if (16 < Rain)
            {
                return "暴雨";
            }
            // Only values that match no band reach this point, such as negative amounts. They get
            // a single space.
            return " ";

        }
        #endregion

        #region 按钮回发
        /// <summary>
        /// Repeats the first-load work: it reads station "T0001" again, refills every property and
        /// rebuilds the eleven-minute history lists. It uses the fixed station code and ignores any
        /// selection in the form.
        /// </summary>
        protected void btnAjax_Click(object sender, EventArgs e)
        {
            RealTimeDataBLL bll = new RealTimeDataBLL();
            queryStationID = "T0001";
            List<Winds> BllList = bll.GetListMore(queryStationID);
            foreach (Winds rw in BllList)
            {
                StationID = rw.StationId;
                DataTime =rw.DataTime.ToString();
                strDateTime = rw.RemoteEndPoint;
                Voltage = rw.Voltage;
                GetStatus(rw.DataTime);
                WindSpeed = rw.WindSpeed;
                WindSpeedLevel = GetWindLevel(rw.WindSpeed);
                WindDirection = rw.WindDirection;
                WindDirection16 = GetWindGirect(rw.WindDirection);
                WindSpeed2 = rw.WindSpeed2;
                WindDirection2 = rw.WindDirection2;
                WindSpeed10 = rw.WindSpeed10;
                WindDirection10 = rw.WindDirection10;
                WindSpeedMax = rw.WindSpeedMax;
                WindSpeedMaxDirection = rw.WindSpeedMaxDirection;
                WindSpeedMaxTime =rw.WindSpeedMaxTime.ToShortTimeString();
                WindSpeedExtre = rw.WindSpeedExtre;
                WindSpeedExtreDirection = rw.WindSpeedExtreDirection;
                WindSpeedExtreTime =rw.WindSpeedExtreTime.ToShortTimeString();
                MinuteRainRAT = rw.MinuteRainRAT;
                HourRainRAT = rw.HourRainRAT;
                MinuteRainRATLevel = GetRainRAT(rw.HourRainRAT);
                AirTemperature = rw.AirTemperature;
                AirTemperatureMax = rw.AirTemperatureMax;
                AirTemperatureMaxTime =rw.AirTemperatureMaxTime.ToShortTimeString();
                AirTemperatureMin = rw.AirTemperatureMin;
                AirTemperatureMinTime =rw.AirTemperatureMinTime.ToShortTimeString();
                Humidity = rw.Humidity;
                minusHumidity = 100 - Convert.ToInt32(rw.Humidity);//相对湿度进度条
                HumidityMin = rw.HumidityMin;
                HumidityMinTime =rw.HumidityMinTime.ToShortTimeString();
                VaporPressure = rw.VaporPressure;
                TemperatureDewPoint = rw.TemperatureDewPoint;
                AirPressure = rw.AirPressure;
                AirPressureMax = rw.AirPressureMax;
                AirPressureMaxTime =rw.AirPressureMaxTime.ToShortTimeString();
                AirPressureMin = rw.AirPressureMin;
                AirPressureMinTime =rw.AirPressureMinTime.ToShortTimeString();
                StationName = rw.StationName;
                MechPosition = rw.MechPosition;

                imageUer = "T0003";
               
            }
            DateTime DateTimeNow = DateTime.Now;
            // The same eleven-minute window and exclusive bounds as the first-load branch.
            DateTime DateTimeStart = DateTime.Now.AddMinutes(-11);
            string sqlStr = GetSql(DateTimeStart.ToString(), DateTimeNow.ToString());
            hisdataBLL Bllhisdata = new hisdataBLL();
            List<Winds> Winds1MinList = Bllhisdata.GetList(sqlStr);
            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            StringBuilder sb3 = new StringBuilder();
            StringBuilder sb4 = new StringBuilder();
            // Each row adds one entry to every builder. str1DateTime and strAirTemperature keep
            // their trailing commas, and both are empty when no rows come back.
            foreach (Winds rw in Winds1MinList)
            {
                sb.AppendFormat("'{0}',", rw.DataTime.ToShortTimeString());
                sb1.AppendFormat("{0},", rw.WindSpeed);
                sb2.AppendFormat("{0},", rw.AirTemperature);
                sb3.AppendFormat("{0},", rw.Humidity);
                sb4.AppendFormat("{0},", rw.MinuteRainRAT);
            }
            str1DateTime = sb.ToString();
            strAirTemperature = sb2.ToString();

        }

        #endregion




    }
}
