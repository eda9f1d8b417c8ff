/*
 * Builds a time series for one chosen measurement of one station. outTime holds quoted short times
 * and outWindSpeed the matching values whatever the channel, while outChannels carries the axis
 * label. On postback the time window, station and channel come from posted form fields, and GetSql
 * orders rows by Id; a first load uses a fixed window and station with wind speed. GetSql1 and
 * ToSqlIdentifier form a second query builder that selects a single column by name.
 */
using System;
using System.Text;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.dataChart1
{
    public class windGraph : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlSelect page2_jComboBox2;
        protected System.Web.UI.HtmlControls.HtmlSelect page2_jComboBox1;

        public string TimeSpan1 { get; set; }        
        public string Date { get; set; }
        public string StrHtml { get; set; }
        public string[] strData;
        public string datetimeStart;
        public string datetimeEnd;
        public string StationID;
        public string Channels;
        /// <summary>
        /// Label for the plotted series; it stays at this wind speed label when the posted channel
        /// matches none of the branches below.
        /// </summary>
        public string outChannels = "风速(m/s)";
        public string outStationID;
        public string outWindDirection;
        public string outTime;
        public string outWindSpeed;
        public string outQ0009;
        public string outQ0017;
        public string outQ0029;
        public string SQLQuery;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (IsPostBack)
            {
                TimeSpan1 = Request.Form["page2_jEdit1"];
                // The post must carry page2_jEdit1, since Split is called on it directly. The
                // split works as in the other chart pages: "A-B" gives start A and end B, and a
                // value without a dash gives end "".
                strData = TimeSpan1.Split('-');
                datetimeStart = strData[0];
                datetimeEnd = strData.Length > 1 ? strData[1] : "";

                StationID = Request.Form["page2_jComboBox1"];
                Channels = Request.Form["page2_jComboBox2"];


                    StringBuilder builder2 = new StringBuilder();
                    StringBuilder builder3 = new StringBuilder();


                    SQLQuery = windGraph.GetSql(datetimeStart, datetimeEnd, StationID);

                    hisdataBLL hisdataBLL = new hisdataBLL();
                    System.Collections.Generic.List<Winds> results = hisdataBLL.GetList(SQLQuery);
                    
                    
                    // Channel names are compared exactly. An unknown or missing channel matches no
                    // branch, so outTime and outWindSpeed stay null even though the query has
                    // already run.
                    if(Channels == "WindSpeed")
                    {
                        outChannels = "风速(m/s)";
                        foreach (Winds winds in results)
                        {
                            builder2.AppendFormat("'{0}',", winds.DataTime.ToShortTimeString());
                            // Each branch writes into the same two builders and fields; only the
                            // Winds property read and the label differ.
                            builder3.AppendFormat("{0},", winds.WindSpeed);
                        }
                        

                        outTime = builder2.ToString();
                        outWindSpeed = builder3.ToString();
                    }
                    else if(Channels == "AirTemperature")
                    {
                        outChannels = "温度(℃)";
                        foreach (Winds winds in results)
                        {
                            builder2.AppendFormat("'{0}',", winds.DataTime.ToShortTimeString());
                            builder3.AppendFormat("{0},", winds.AirTemperature);
                        }

                        outTime = builder2.ToString();
                        outWindSpeed = builder3.ToString();
                    }else if(Channels == "Humidity")
                    {
                        outChannels = "湿度(%)";
                        foreach (Winds winds in results)
                        {
                            builder2.AppendFormat("'{0}',", winds.DataTime.ToShortTimeString());
                            builder3.AppendFormat("{0},", winds.Humidity);
                        }

                        outTime = builder2.ToString();
                        outWindSpeed = builder3.ToString();
                    }else if(Channels == "AirPressure")
                    {
                        outChannels = "气压(hPa)";
                        foreach (Winds winds in results)
                        {
                            builder2.AppendFormat("'{0}',", winds.DataTime.ToShortTimeString());
                            builder3.AppendFormat("{0},", winds.AirPressure);
                        }

                        outTime = builder2.ToString();
                        outWindSpeed = builder3.ToString();
                    }else if(Channels == "MinuteRainRAT")
                    {
                        outChannels = "雨量(mm/min)";
                        foreach (Winds winds in results)
                        {
                            builder2.AppendFormat("'{0}',", winds.DataTime.ToShortTimeString());
                            builder3.AppendFormat("{0},", winds.MinuteRainRAT);
                        }

                        outTime = builder2.ToString();
                        outWindSpeed = builder3.ToString();
                    }


                
            }
            else
            {
                StringBuilder builder2 = new StringBuilder();
                StringBuilder builder3 = new StringBuilder();
                SQLQuery = GetSql("2018/11/8 12:00:36", "2018/11/8 14:52:36", "T0001");
                hisdataBLL hisdataBLL = new hisdataBLL();
                System.Collections.Generic.List<Winds> results = hisdataBLL.GetList(SQLQuery);
                foreach (Winds winds in results)
                {
                    builder2.AppendFormat("'{0}',", winds.DataTime.ToShortTimeString());
                    builder3.AppendFormat("{0},", winds.WindSpeed);
                }
                outTime = builder2.ToString();
                outWindSpeed = builder3.ToString();
            }
        }

        public static string GetSql(string datetimeStart, string datetimeEnd, string StationID)
        {

            string strQuery;

            strQuery = "select  *  from T_HisData where stationId='";
            // Same shape as the other GetSql pages with ORDER BY Id added, so points follow Id
            // order rather than whatever order the database returns. Null arguments concatenate as
            // empty text.
            strQuery = strQuery + EscapeSqlValue(StationID) + "' AND DataTime BETWEEN '" + EscapeSqlValue(datetimeStart) + "' And '" + EscapeSqlValue(datetimeEnd) + "' ORDER BY Id;";
            return strQuery;
        }

        public static string GetSql1(string datetimeStart, string datetimeEnd, string StationID, string Channels)
        {

            string strQuery;

            // A column name can't be quoted like a value, so it is filtered to letters, digits and
            // underscore instead: "AirPressure" passes unchanged, while "Air Pressure;" becomes
            // "AirPressure".
            strQuery = "select  " + ToSqlIdentifier(Channels) + "  from T_HisData where stationId='";
            strQuery = strQuery + EscapeSqlValue(StationID) + "' AND DataTime BETWEEN '" + EscapeSqlValue(datetimeStart) + "' And '" + EscapeSqlValue(datetimeEnd) + "' ORDER BY Id;";
            return strQuery;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so that a quote inside the value stays part of the literal:
            // O'x becomes O''x.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Null stays null. char.IsLetterOrDigit accepts any Unicode letter or digit, not only
        /// ASCII ones.
        /// </summary>
        private static string ToSqlIdentifier(string value)
        {
            if (value == null)
            {
                return null;
            }
            StringBuilder builder = new StringBuilder();
            foreach (char ch in value)
            {
                if (char.IsLetterOrDigit(ch) || ch == '_')
                {
                    builder.Append(ch);
                }
            }
            return builder.ToString();
        }
    }
}
