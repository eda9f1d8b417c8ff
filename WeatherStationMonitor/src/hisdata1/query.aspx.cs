/*
 * Serves a page of historical weather data from the T_HisData table, filtered by a station choice
 * and a time range, and run through hisdataBLL. The rows are either rendered as JavaScript object
 * literals in StrHtml or streamed as a tab-separated Excel download. The choice 'all' uses GetSql2
 * across every station, and any other value is treated as a station ID for GetSql1; both cap the
 * result at the first 1800 rows by id. Page_Load and page1_jButton1_Click share the same rendering
 * path and both write StrHtml. On a postback Page_Load runs before the click handler, so the
 * click's result replaces the one Page_Load produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using WeatherStationMonitor.Model;
using WeatherStationMonitor.BLL;


namespace WeatherStationMonitor.hisdata1
{
    public partial class query : System.Web.UI.Page
    {
        public string datetimeStart;
        public string datetimeStartHour;
        public string datetimeStartMinute;
        public string datetimeEnd;
        public string datetimeEndHour;
        public string datetimeEndMinute;
        public string StationID;
        public string SQLQuery;
        /// <summary>
        /// Static, so one value is shared by every request and every instance of the page.
        /// </summary>
        public static int pageIndex=1;
        public int Label12;
        /// <summary>
        /// One BLL instance per page request, used for both list queries and DataTable queries.
        /// </summary>
        hisdataBLL hisdata = new hisdataBLL();
         public string Date
        {
            get;
            set;
        }

        public string StrHtml
        {
            get;
            set;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
      
            // Reads the station selector and the range text on every request. The range text read
            // here is then replaced by the fixed literal below, so Page_Load always queries that
            // one range.
            string page1_jComboBox1 = this.page1_jComboBox1.Value;
            string page1_jEdit1 = this.page1_jEdit1.Value;
            page1_jEdit1 = "2018/11/01 00:00:00 - 2018/11/01 23:59:59";
            // Splits the range on '-', so text like "A - B" gives "A " and " B" with their spaces
            // kept. Dates written with '-' would split into more than two pieces, and only the
            // first two are used.
            string[] str = page1_jEdit1.Split('-');
            if (page1_jComboBox1 == "all")
            {
                // row_number starts at 1, so start 0 and end 1800 return the first 1800 rows in id
                // order.
                SQLQuery = query.GetSql2(0, 1800, str[0].ToString(), str[1].ToString());
                List<Winds> list = hisdata.GetList(SQLQuery);
                StringBuilder stb1 = new StringBuilder();
                foreach (Winds ws in list)
                {
                    // Each row becomes one object literal with keys A0 to A30 and a trailing
                    // comma. Values are placed inside single quotes exactly as they are.
                    // Time-of-day fields use ToShortTimeString, which follows the server's current
                    // culture.
                    stb1.Append("{ A0: '" + ws.StationId + "', A1: '" + ws.DataTime + "', A2: '" + ws.WindSpeed + "', A3: '" + ws.WindDirection + "', A4: '" + ws.WindSpeed2 + "', A5: '" + ws.WindDirection2 + "', A6: '" + ws.WindSpeed10 + "', A7: '" + ws.WindDirection10 + "', A8: '" + ws.WindSpeedMax + "', A9: '" + ws.WindSpeedMaxDirection + "', A10: '" + ws.WindSpeedMaxTime.ToShortTimeString() + "', A11: '" + ws.WindSpeedExtre + "', A12: '" + ws.WindSpeedExtreDirection + "', A13: '" + ws.WindSpeedExtreTime.ToShortTimeString() + "', A14: '" + ws.MinuteRainRAT + "', A15: '" + ws.HourRainRAT + "', A16: '" + ws.AirTemperature + "', A17: '" + ws.AirTemperatureMax + "', A18: '" + ws.AirTemperatureMaxTime.ToShortTimeString() + "', A19: '" + ws.AirTemperatureMin + "', A20: '" + ws.AirTemperatureMinTime.ToShortTimeString() + "', A21: '" + ws.Humidity + "', A22: '" + ws.HumidityMin + "', A23: '" + ws.HumidityMinTime.ToShortTimeString() + "', A24: '" + ws.VaporPressure + "', A25: '" + ws.TemperatureDewPoint + "', A26: '" + ws.AirPressure + "', A27: '" + ws.AirPressureMax + "', A28: '" + ws.AirPressureMaxTime.ToShortTimeString() + "', A29: '" + ws.AirPressureMin + "', A30: '" + ws.AirPressureMinTime.ToShortTimeString() + "' },");
                }
                StrHtml = stb1.ToString();
                StrHtml = stb1.ToString();
            }
            else
            {
                // Any value other than 'all' is passed to GetSql1 as the StationID to filter on.
                SQLQuery = query.GetSql1(0, 1800, str[0].ToString(), str[1].ToString(), page1_jComboBox1);
                List<Winds> list = hisdata.GetList(SQLQuery);
                StringBuilder stb1 = new StringBuilder();
                foreach (Winds ws in list)
                {
                    stb1.Append("{ A0: '" + ws.StationId + "', A1: '" + ws.DataTime + "', A2: '" + ws.WindSpeed + "', A3: '" + ws.WindDirection + "', A4: '" + ws.WindSpeed2 + "', A5: '" + ws.WindDirection2 + "', A6: '" + ws.WindSpeed10 + "', A7: '" + ws.WindDirection10 + "', A8: '" + ws.WindSpeedMax + "', A9: '" + ws.WindSpeedMaxDirection + "', A10: '" + ws.WindSpeedMaxTime.ToShortTimeString() + "', A11: '" + ws.WindSpeedExtre + "', A12: '" + ws.WindSpeedExtreDirection + "', A13: '" + ws.WindSpeedExtreTime.ToShortTimeString() + "', A14: '" + ws.MinuteRainRAT + "', A15: '" + ws.HourRainRAT + "', A16: '" + ws.AirTemperature + "', A17: '" + ws.AirTemperatureMax + "', A18: '" + ws.AirTemperatureMaxTime.ToShortTimeString() + "', A19: '" + ws.AirTemperatureMin + "', A20: '" + ws.AirTemperatureMinTime.ToShortTimeString() + "', A21: '" + ws.Humidity + "', A22: '" + ws.HumidityMin + "', A23: '" + ws.HumidityMinTime.ToShortTimeString() + "', A24: '" + ws.VaporPressure + "', A25: '" + ws.TemperatureDewPoint + "', A26: '" + ws.AirPressure + "', A27: '" + ws.AirPressureMax + "', A28: '" + ws.AirPressureMaxTime.ToShortTimeString() + "', A29: '" + ws.AirPressureMin + "', A30: '" + ws.AirPressureMinTime.ToShortTimeString() + "' },");
                }
                StrHtml = stb1.ToString();

            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal, so O'Neil
        /// becomes O''Neil. Null stays null, and concatenating null adds an empty segment.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a query over all stations in the range. The inner select applies the DataTime
        /// filter and numbers only the matching rows by id; the outer filter keeps numbers from
        /// start to end inclusive. CreateExcel's header assumes the column order of this inner
        /// select.
        /// </summary>
        public static string GetSql2(int start, int end, string datetimeStart, string datetimeEnd)
        {
    
            string sql = "SELECT * FROM (SELECT StationID,DataTime,WindDirection,WindSpeed,WindDirection2,WindSpeed2,WindDirection10,WindSpeed10,WindSpeedMaxDirection,WindSpeedMax,WindSpeedMaxTime,WindSpeedExtreDirection,WindSpeedExtre,WindSpeedExtreTime,MinuteRainRAT,HourRainRAT,AirTemperature,AirTemperatureMax,AirTemperatureMaxTime,AirTemperatureMin,AirTemperatureMinTime,Humidity,HumidityMin,HumidityMinTime,VaporPressure,TemperatureDewPoint,AirPressure,AirPressureMax,AirPressureMaxTime,AirPressureMin,AirPressureMinTime,RemoteEndPoint,Voltage,InstantStatus,row_number()over(order by id)as num from T_HisData WHERE  DataTime BETWEEN '" + EscapeSql(datetimeStart) + "' And '" + EscapeSql(datetimeEnd) + "') as t WHERE t.num>=" + start + "and t.num<=" + end + "";
            return sql;
        }


        /// <summary>
        /// Builds a full-row query for one station whose DataTime lies between two values, each
        /// assembled as date, space, hour, colon, minute. For example, date D, hour 08 and minute
        /// 30 give 'D 08:30'.
        /// </summary>
        public static string GetSql(string datetimeStart, string datetimeStartHour, string datetimeStartMinute, string datetimeEnd, string datetimeEndHour, string datetimeEndMinute, string StationID)
        {
            string sql = "select *  from T_HisData where stationId='";
            sql += EscapeSql(StationID);
            sql += "' AND DataTime BETWEEN '" + EscapeSql(datetimeStart) + " " + EscapeSql(datetimeStartHour) + ":" + EscapeSql(datetimeStartMinute) + "' And '" + EscapeSql(datetimeEnd) + " " + EscapeSql(datetimeEndHour) + ":" + EscapeSql(datetimeEndMinute) + "';";
            return sql;
        }

        /// <summary>
        /// Uses the same row-numbered paging as GetSql2 but adds a StationID filter. Both
        /// conditions sit inside the inner select, so the numbering counts only rows for that
        /// station and range.
        /// </summary>
        public static string GetSql1(int start,int end,string datetimeStart,string datetimeEnd,string StationID)
        {
            string sql = "SELECT * FROM (SELECT StationID,DataTime,WindDirection,WindSpeed,WindDirection2,WindSpeed2,WindDirection10,WindSpeed10,WindSpeedMaxDirection,WindSpeedMax,WindSpeedMaxTime,WindSpeedExtreDirection,WindSpeedExtre,WindSpeedExtreTime,MinuteRainRAT,HourRainRAT,AirTemperature,AirTemperatureMax,AirTemperatureMaxTime,AirTemperatureMin,AirTemperatureMinTime,Humidity,HumidityMin,HumidityMinTime,VaporPressure,TemperatureDewPoint,AirPressure,AirPressureMax,AirPressureMaxTime,AirPressureMin,AirPressureMinTime,RemoteEndPoint,Voltage,InstantStatus,row_number()over(order by id)as num from T_HisData WHERE  StationID='";
            sql += EscapeSql(StationID);
            sql += "' AND DataTime BETWEEN '" + EscapeSql(datetimeStart)+ "' And '" + EscapeSql(datetimeEnd) + "') as t WHERE t.num>="+ start+ "and t.num<="+ end +" ;";
            return sql;
        }

        /// <summary>
        /// Writes dt to the response as a download: a header row of labels, then one line per data
        /// row, encoded in GB2312 and named FileName plus .xls. Response.End then ends the request
        /// by throwing ThreadAbortException, so nothing after the call runs and no page markup is
        /// rendered.
        /// </summary>
        public void CreateExcel(DataTable dt, string FileType, string FileName)
        {
            Response.Clear();
            Response.Charset = "GB2312";
            Response.Buffer = true;
            Response.ContentEncoding = Encoding.GetEncoding("GB2312");
            // The file name is URL-encoded as UTF-8 for the header, while the body is written in
            // GB2312.
            Response.AppendHeader("Content-Disposition", "attachment;filename=\"" + HttpUtility.UrlEncode(FileName, System.Text.Encoding.UTF8) + ".xls\"");
            Response.ContentType = FileType;
            string strResult = string.Empty;
            // The 35 tab-separated labels match, in order, the 34 columns selected by GetSql1 and
            // GetSql2, with the last label for the row number column num.
            strResult = "台站号\t时间\t风向(°)\t风速(m/s)\t2分钟平均风速的风向(°)\t2分钟平均风速(m/s)\t10分钟平均风速风向(°)\t10分钟平均风速(m/s)\t最大风速的风向(°)\t最大风速(m/s)\t最大风速的时间\t极大风速的风向(°)\t极大风速(m/s)\t极大风速的时间\t分钟雨量(mm/Min)\t小时雨量(mm/H)\t气温(℃)\t最高气温(℃)\t最高气温出现的时间\t最低气温(℃)\t最低气温出现的时间\t相对湿度(%)\t最小相对湿度\t最小相对湿度出现的时间\t水气压\t露点温度\t本站气压\t最高本站气压\t最高本站气压出现时间\t最低本站气压\t最低本站气压时间\tRemoteEndPoint\t电压值(v)\t及时率状态位\t此表行数\n";
            Response.Output.Write(strResult);
            strResult = string.Empty;
            // Select() with no filter returns every row in the table.
            DataRow[] dr = dt.Select();
            int rowCount = 0;
            int colCount = dt.Columns.Count;
            // rowCount is used as the column index here. The last column ends the line with a
            // newline, and every other column is followed by a tab. Each line is written to the
            // response as soon as it is built.
            foreach (DataRow temp in dr)//按照数据行数进行循环  
            {
                rowCount = 0;
                while (rowCount < colCount)
                {
                    if (rowCount == colCount - 1)
                    {
                        strResult += temp[rowCount].ToString() + "\n";
                    }
                    else
                    {
                        strResult += temp[rowCount].ToString() + "\t";
                    }
                    rowCount++;
                }
                Response.Output.Write(strResult);
                strResult = string.Empty;
            }
            Response.Output.Flush();
            Response.End();
        }

        /// <summary>
        /// Runs the query for the posted station and range and renders it into StrHtml, using the
        /// same two branches as Page_Load.
        /// </summary>
        protected void page1_jButton1_Click(object sender, EventArgs e)
        {
            string page1_jComboBox1 = this.page1_jComboBox1.Value;
            string page1_jEdit1 = this.page1_jEdit1.Value;
            // When the range text has no '-', there is only one piece, and the end of the range
            // becomes an empty string.
            string[] str = page1_jEdit1.Split('-');
            if (page1_jComboBox1 == "all")
            {
                SQLQuery = query.GetSql2(0, 1800, str[0].ToString(), str.Length > 1 ? str[1] : "");
                List<Winds> list = hisdata.GetList(SQLQuery);
                StringBuilder stb1 = new StringBuilder();
                foreach (Winds ws in list)
                {
                    stb1.Append("{ A0: '" + ws.StationId + "', A1: '" + ws.DataTime + "', A2: '" + ws.WindSpeed + "', A3: '" + ws.WindDirection + "', A4: '" + ws.WindSpeed2 + "', A5: '" + ws.WindDirection2 + "', A6: '" + ws.WindSpeed10 + "', A7: '" + ws.WindDirection10 + "', A8: '" + ws.WindSpeedMax + "', A9: '" + ws.WindSpeedMaxDirection + "', A10: '" + ws.WindSpeedMaxTime.ToShortTimeString() + "', A11: '" + ws.WindSpeedExtre + "', A12: '" + ws.WindSpeedExtreDirection + "', A13: '" + ws.WindSpeedExtreTime.ToShortTimeString() + "', A14: '" + ws.MinuteRainRAT + "', A15: '" + ws.HourRainRAT + "', A16: '" + ws.AirTemperature + "', A17: '" + ws.AirTemperatureMax + "', A18: '" + ws.AirTemperatureMaxTime.ToShortTimeString() + "', A19: '" + ws.AirTemperatureMin + "', A20: '" + ws.AirTemperatureMinTime.ToShortTimeString() + "', A21: '" + ws.Humidity + "', A22: '" + ws.HumidityMin + "', A23: '" + ws.HumidityMinTime.ToShortTimeString() + "', A24: '" + ws.VaporPressure + "', A25: '" + ws.TemperatureDewPoint + "', A26: '" + ws.AirPressure + "', A27: '" + ws.AirPressureMax + "', A28: '" + ws.AirPressureMaxTime.ToShortTimeString() + "', A29: '" + ws.AirPressureMin + "', A30: '" + ws.AirPressureMinTime.ToShortTimeString() + "' },");
                }
                StrHtml = stb1.ToString();
                StrHtml = stb1.ToString();
            }
            else
            {
                SQLQuery = query.GetSql1(0, 1800, str[0].ToString(), str.Length > 1 ? str[1] : "", page1_jComboBox1);
                List<Winds> list = hisdata.GetList(SQLQuery);
                StringBuilder stb1 = new StringBuilder();
                foreach (Winds ws in list)
                {
                    stb1.Append("{ A0: '" + ws.StationId + "', A1: '" + ws.DataTime + "', A2: '" + ws.WindSpeed + "', A3: '" + ws.WindDirection + "', A4: '" + ws.WindSpeed2 + "', A5: '" + ws.WindDirection2 + "', A6: '" + ws.WindSpeed10 + "', A7: '" + ws.WindDirection10 + "', A8: '" + ws.WindSpeedMax + "', A9: '" + ws.WindSpeedMaxDirection + "', A10: '" + ws.WindSpeedMaxTime.ToShortTimeString() + "', A11: '" + ws.WindSpeedExtre + "', A12: '" + ws.WindSpeedExtreDirection + "', A13: '" + ws.WindSpeedExtreTime.ToShortTimeString() + "', A14: '" + ws.MinuteRainRAT + "', A15: '" + ws.HourRainRAT + "', A16: '" + ws.AirTemperature + "', A17: '" + ws.AirTemperatureMax + "', A18: '" + ws.AirTemperatureMaxTime.ToShortTimeString() + "', A19: '" + ws.AirTemperatureMin + "', A20: '" + ws.AirTemperatureMinTime.ToShortTimeString() + "', A21: '" + ws.Humidity + "', A22: '" + ws.HumidityMin + "', A23: '" + ws.HumidityMinTime.ToShortTimeString() + "', A24: '" + ws.VaporPressure + "', A25: '" + ws.TemperatureDewPoint + "', A26: '" + ws.AirPressure + "', A27: '" + ws.AirPressureMax + "', A28: '" + ws.AirPressureMaxTime.ToShortTimeString() + "', A29: '" + ws.AirPressureMin + "', A30: '" + ws.AirPressureMinTime.ToShortTimeString() + "' },");
                }
                StrHtml = stb1.ToString();

            }
        }

        /// <summary>
        /// Runs the same query as the search button but fetches it as a DataTable and passes it to
        /// CreateExcel, so the export also holds at most 1800 rows. For 'all' the file name is a
        /// fixed label; otherwise it is the station ID followed by that label.
        /// </summary>
        protected void page1_jButton2_Click(object sender, EventArgs e)
        {
            string page1_jComboBox1 = this.page1_jComboBox1.Value;
            string page1_jEdit1 = this.page1_jEdit1.Value;
            string[] str = page1_jEdit1.Split('-');
            if (page1_jComboBox1 == "all")
            {

                SQLQuery = query.GetSql2(0, 1800, str[0].ToString(), str.Length > 1 ? str[1] : "");
                DataTable dt = hisdata.GetDataTable1(SQLQuery);
                CreateExcel(dt, "application/ms-excel", "全站历史数据导出");
            }
            else
            {
                SQLQuery = query.GetSql1(0, 1800, str[0].ToString(), str.Length > 1 ? str[1] : "", page1_jComboBox1);
                DataTable dt = hisdata.GetDataTable1(SQLQuery);
                CreateExcel(dt, "application/ms-excel", page1_jComboBox1 + "历史数据导出");

            }
        }
    }
}
