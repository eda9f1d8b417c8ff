/*
 * Lists live-data rows joined with station details as JavaScript object literals for chosen time
 * windows. A first GET fills three lists (StrHtml, StrHtml1, StrHtml2) from fixed windows relative
 * to now. A postback reads one start-end range from page5_jEdit1 and refills only StrHtml. GetSql1
 * builds the SQL text for a window, LostStationsBLL.GetList runs it, and JsEncode escapes each
 * value before it goes between single quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using WeatherStationMonitor.BLL;
using System.Web.UI;
using System.Web.UI.WebControls;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.stationMage1
{
    public partial class LostStatistics : System.Web.UI.Page
    {

        public string Date { get; set; }

        public string StrHtml { get; set; }

        public string StrHtml1 { get; set; }
        public string StrHtml2 { get; set; }


        public string datetimeStart;
        public string datetimeEnd;
        public string TimeSpan1;
        public string[] strData;
        public string StationID;
        public string SQLQuery;
        public string SQLQuery1;
        public string SQLQuery2;
        public string Time;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (IsPostBack)
            {


                TimeSpan1 = Request.Form["page5_jEdit1"];
                // Splits the posted range on '-', so 08:00-10:00 gives start 08:00 and end 10:00.
                // Only the first two pieces are used, so a value whose times themselves contain
                // '-' is cut at the first one.
                strData = (TimeSpan1 ?? "").Split('-');
                datetimeStart = strData[0];
                // A value with no '-', including a missing field turned into an empty string,
                // leaves the end empty and sends the request to the empty-list branch.
                datetimeEnd = strData.Length > 1 ? strData[1] : "";
                StationID = Request.Form["page5_jComboBox1"];

                // Both ends must be non-empty; otherwise no query runs and StrHtml becomes an
                // empty string.
                if (datetimeStart != "" && datetimeEnd != "")
                {


                    StringBuilder strHtml = new StringBuilder();
                    SQLQuery = GetSql1(datetimeStart, datetimeEnd);
                    LostStationsBLL lostStationsBLL = new LostStationsBLL();

                    List<LostStations> ds = lostStationsBLL.GetList(SQLQuery);
                    foreach (var item in ds)
                    {
                        // Postback rows carry fields A0 to A8, while rows from the first GET add
                        // A9 and A10. A5 is DataTime in its default string form.
                        strHtml.Append("{ A0: '" + JsEncode(item.StationName) + "', A1: '" + JsEncode(item.StataionID) + "', A2: '" + JsEncode(item.MechPosition) + "', A3: '" + JsEncode(item.DTUSign) + "', A4: '" + JsEncode(item.RemoteEndPoint) + "', A5: '" + item.DataTime + "', A6: '" + JsEncode(item.DtuSIM) + "', A7: '" + JsEncode(item.RescueName) + "', A8: '" + JsEncode(item.RescueIPhone) + "' },");
                    }

                    StrHtml = strHtml.ToString();
                }
                else
                {

                    // Set only on this branch of a postback, so it stays null after a query runs.
                    Date = System.DateTime.Now.ToShortDateString();

                    StringBuilder strHtml = new StringBuilder();

                    StrHtml = strHtml.ToString();


                }
            }
            else
            {
                StringBuilder strHtml = new StringBuilder();
                // First window runs from three hours ago to five minutes ago, so rows from the
                // last five minutes appear in no list. At 12:00 this is 09:00 to 11:55.
                datetimeEnd = System.DateTime.Now.AddMinutes(-5).ToString();
                datetimeStart = System.DateTime.Now.AddHours(-3).ToString();
                SQLQuery = GetSql1(datetimeStart, datetimeEnd);
                LostStationsBLL lostStationsBLL = new LostStationsBLL();
                List<LostStations> ds = lostStationsBLL.GetList(SQLQuery);
                foreach (var item in ds)
                {
                    // A9 and A10 both repeat DtuSIM, the same value as A6.
                    strHtml.Append("{ A0: '" + JsEncode(item.StationName) + "', A1: '" + JsEncode(item.StataionID) + "', A2: '" + JsEncode(item.MechPosition) + "', A3: '" + JsEncode(item.DTUSign) + "', A4: '" + JsEncode(item.RemoteEndPoint) + "', A5: '" + item.DataTime + "', A6: '" + JsEncode(item.DtuSIM) + "', A7: '" + JsEncode(item.RescueName) + "', A8: '" + JsEncode(item.RescueIPhone) + "', A9: '" + JsEncode(item.DtuSIM) + "', A10: '" + JsEncode(item.DtuSIM) + "' },");
                }

                StrHtml = strHtml.ToString();

                // 3到24小时前的数据
                StringBuilder strHtml1 = new StringBuilder();
                // Second window runs from 24 hours ago to three hours ago, for example 12:00 the
                // previous day to 09:00. BETWEEN includes both ends and each DateTime.Now call is
                // separate, so a row stamped at the shared three-hour boundary can land in both
                // lists.
                datetimeEnd = System.DateTime.Now.AddHours(-3).ToString();
                datetimeStart = System.DateTime.Now.AddHours(-24).ToString();
                SQLQuery1 = GetSql1(datetimeStart, datetimeEnd);
                // The same LostStationsBLL instance runs all three queries.
                List<LostStations> ds1 = lostStationsBLL.GetList(SQLQuery1);
                foreach (var item in ds1)
                {
                    strHtml1.Append("{ A0: '" + JsEncode(item.StationName) + "', A1: '" + JsEncode(item.StataionID) + "', A2: '" + JsEncode(item.MechPosition) + "', A3: '" + JsEncode(item.DTUSign) + "', A4: '" + JsEncode(item.RemoteEndPoint) + "', A5: '" + item.DataTime + "', A6: '" + JsEncode(item.DtuSIM) + "', A7: '" + JsEncode(item.RescueName) + "', A8: '" + JsEncode(item.RescueIPhone) + "', A9: '" + JsEncode(item.DtuSIM) + "', A10: '" + JsEncode(item.DtuSIM) + "' },");
                }

                StrHtml1 = strHtml1.ToString();

                // 24 小时前的数据
                StringBuilder strHtml2 = new StringBuilder();
                datetimeEnd = System.DateTime.Now.AddHours(-24).ToString();
                // The third window starts at a fixed literal rather than at a time relative to
                // now, and ends 24 hours ago.
                datetimeStart = "2018/09/1 08:02:00";
                SQLQuery2 = GetSql1(datetimeStart, datetimeEnd);
                List<LostStations> ds2 = lostStationsBLL.GetList(SQLQuery2);
                foreach (var item in ds2)
                {
                    strHtml2.Append("{ A0: '" + JsEncode(item.StationName) + "', A1: '" + JsEncode(item.StataionID) + "', A2: '" + JsEncode(item.MechPosition) + "', A3: '" + JsEncode(item.DTUSign) + "', A4: '" + JsEncode(item.RemoteEndPoint) + "', A5: '" + item.DataTime + "', A6: '" + JsEncode(item.DtuSIM) + "', A7: '" + JsEncode(item.RescueName) + "', A8: '" + JsEncode(item.RescueIPhone) + "', A9: '" + JsEncode(item.DtuSIM) + "', A10: '" + JsEncode(item.DtuSIM) + "' },");
                }

                StrHtml2 = strHtml2.ToString();

            }

        }



        private static string JsEncode(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }

        /// <summary>
        /// Doubles every single quote in both bounds (a'b becomes a''b) and turns null into an
        /// empty string. The query selects T_LiveData rows whose DataTime lies between the two
        /// bounds, both inclusive, and LEFT JOINs T_Stations on StationID. A row with no matching
        /// station therefore keeps null station columns, and a station with several rows in the
        /// window appears once per row.
        /// </summary>
        public static string GetSql1(string datetimeStart, string datetimeEnd)
        {
            datetimeStart = (datetimeStart ?? "").Replace("'", "''");
            datetimeEnd = (datetimeEnd ?? "").Replace("'", "''");
            string sql = @"SELECT e1.id,e1.StationID,e1.DataTime,e1.Voltage,e1.InstantStatus,e1.RemoteEndPoint,e2.MechPosition,e2.RescueName,e2.RescueIPhone,e2.DTUSign,e2.DtuSIM,e2.NportIPPort,e2.StationName   from ((select id, StationID,DataTime,Voltage,InstantStatus,RemoteEndPoint from  T_LiveData  WHERE DataTime BETWEEN " + "'" + datetimeStart + "' and '" + datetimeEnd + "') e1  LEFT JOIN (select StationID,StationName,MechPosition,RescueName,RescueIPhone,DTUSign,DtuSIM,NportIPPort from T_Stations) e2 on e1.StationID=e2.StationID)";
            return sql;
        }
        /// <summary>
        /// Same query shape as GetSql1, but with a single bound: it selects rows whose DataTime is
        /// strictly earlier than datetimeStart.
        /// </summary>
        public static string GetSql2(string datetimeStart)
        {
            datetimeStart = (datetimeStart ?? "").Replace("'", "''");
            string sql = @"SELECT e1.id,e1.StationID,e1.DataTime,e1.Voltage,e1.InstantStatus,e1.RemoteEndPoint,e2.MechPosition,e2.RescueName,e2.RescueIPhone,e2.DTUSign,e2.DtuSIM,e2.NportIPPort,e2.StationName   from ((select id, StationID,DataTime,Voltage,InstantStatus,RemoteEndPoint from  T_LiveData  WHERE DataTime <" + "'" + datetimeStart + "') e1  LEFT JOIN (select StationID,StationName,MechPosition,RescueName,RescueIPhone,DTUSign,DtuSIM,NportIPPort from T_Stations) e2 on e1.StationID=e2.StationID)";
            return sql;
        }

    }
}
