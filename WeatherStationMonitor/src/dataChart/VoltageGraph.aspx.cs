/*
 * Builds two comma-terminated text series for a chart of voltage over time: one of quoted short
 * times and one of the matching Voltage values. On postback the station and time window come from
 * posted form fields; on a first load a fixed window and station are used. Both paths build a
 * query string with GetSql and pass it to hisdataBLL.GetList.
 */
using System;
using System.Text;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.dataChart
{
    public class VoltageGraph : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputText page1_jEdit1;
        protected System.Web.UI.HtmlControls.HtmlSelect page1_jComboBox1;

        public string TimeSpan1 { get; set; }
        public string Date { get; set; }
        public string StrHtml { get; set; }
        public string[] strData;
        public string datetimeStart;
        public string datetimeEnd;
        public string StationID;
        public string outStationID;
        public string outWindDirection;
        public string outTime;
        public string outWindSpeed;
        public string SQLQuery;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {

                TimeSpan1 = Request.Form["page1_jEdit1"];
                // A missing field becomes an empty string, so Split yields a single empty piece.
                // The field is expected as start-dash-end: "A-B" gives start A and end B, "A"
                // gives end "", and "A-B-C" keeps only A and B, so the times themselves must not
                // contain a dash.
                strData = (TimeSpan1 ?? "").Split('-');
                datetimeStart = strData[0];
                datetimeEnd = strData.Length > 1 ? strData[1] : "";
                StationID = Request.Form["page1_jComboBox1"];
                
                
                StringBuilder builder2 = new StringBuilder();
                StringBuilder builder3 = new StringBuilder();

                
                SQLQuery = GetSql(datetimeStart, datetimeEnd, StationID);

                hisdataBLL hisdataBLL = new hisdataBLL();
                System.Collections.Generic.List<Winds> results = hisdataBLL.GetList(SQLQuery);

                foreach (Winds winds in results)
                {
                    // Each point adds a quoted time and a trailing comma, so two rows give
                    // "'10:00','10:01'," with the last comma kept; the time text follows the
                    // server culture. outWindSpeed receives the Voltage values in the same order
                    // as outTime.
                    builder2.AppendFormat("'{0}',", winds.DataTime.ToShortTimeString());
                    builder3.AppendFormat("{0},", winds.Voltage);
                }

                outTime = builder2.ToString();
                outWindSpeed = builder3.ToString();

            }
            else
            {
                StringBuilder builder2 = new StringBuilder();
                StringBuilder builder3 = new StringBuilder();
                SQLQuery = GetSql("2018/10/15 10:00:36", "2018/10/15 10:52:36", "T0000");
                hisdataBLL hisdataBLL = new hisdataBLL();
                System.Collections.Generic.List<Winds> results = hisdataBLL.GetList(SQLQuery);
                foreach (Winds winds in results)
                {
                    builder2.AppendFormat("'{0}',", winds.DataTime.ToShortTimeString());
                    builder3.AppendFormat("{0},", winds.Voltage);
                }
                outTime = builder2.ToString();
                outWindSpeed = builder3.ToString();
            }

        
               
        }

        /// <summary>
        /// Builds the query by concatenation, wrapping each value in single quotes after
        /// EscapeSqlValue; BETWEEN includes both ends. A null argument comes back from
        /// EscapeSqlValue as null and concatenates as empty text, giving ''. There is no ORDER BY,
        /// so the series follows whatever order the database returns.
        /// </summary>
        public static string GetSql(string datetimeStart, string datetimeEnd, string StationID)
        {

            string strQuery;

            strQuery = "select  *  from T_HisData where stationId='";
            strQuery = strQuery + EscapeSqlValue(StationID) + "' AND DataTime BETWEEN '" + EscapeSqlValue(datetimeStart) + "' And '" + EscapeSqlValue(datetimeEnd) + "';";
            return strQuery;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so it stays inside the quoted literal: O'x becomes O''x.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
