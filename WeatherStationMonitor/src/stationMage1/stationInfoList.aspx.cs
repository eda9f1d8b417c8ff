/*
 * Serves an ASP.NET Web Forms page that lists, adds, edits, deletes and exports weather stations,
 * all through a StationsBLL instance created with the page. On a first GET, Page_Load turns every
 * station from GetList into JavaScript object-literal text in StrHtml for the page's grid; on
 * postback it only copies the query form fields into public fields. The add, edit and delete
 * handlers read the input controls into a Stations object or an id, call the BLL, and on success
 * redirect back to this page, so the next GET rebuilds the list. Button6_Click passes a joined
 * station query result to CreateExcel, which streams the rows as a tab-separated download. GetSql
 * and GetSql1 are static helpers that build query text from strings, quoting each value through
 * SqlEscape.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using WeatherStationMonitor.Model;
using WeatherStationMonitor.BLL;
using System.Data;
using System.Text;
namespace WeatherStationMonitor.stationMage1
{
    public class stationInfoList : System.Web.UI.Page
    {
        /// <summary>
        /// A new page object is created for each request, so this BLL instance lasts for one
        /// request only.
        /// </summary>
        StationsBLL stationsBLL = new StationsBLL();

        protected HtmlForm from;
        protected HtmlInputHidden hidden1;
        protected HtmlInputText page1_jEdit6;
        protected HtmlInputText page1_jEdit23;
        protected HtmlInputText page1_jEdit7;
        protected HtmlInputText page1_jEdit2;
        protected HtmlInputText page1_jEdit8;
        protected HtmlInputText page1_jEdit3;
        protected HtmlInputText page1_jEdit4;
        protected HtmlInputText page1_jEdit5;
        protected HtmlInputText page1_jEdit11;
        protected HtmlInputText page1_jEdit10;
        protected HtmlInputText page1_jEdit9;
        protected Button page1_jButton5;
        protected HtmlInputText page1_jEdit21;
        protected HtmlInputText page1_jEdit12;
        protected HtmlInputText page1_jEdit13;
        protected HtmlInputText page1_jEdit14;
        protected HtmlInputText page1_jEdit22;
        protected HtmlInputText page1_jEdit15;
        protected HtmlInputText page1_jEdit16;
        protected HtmlInputText page1_jEdit17;
        protected HtmlInputText page1_jEdit18;
        protected HtmlInputText page1_jEdit19;
        protected HtmlInputText page1_jEdit20;
        protected Button Button8;
        protected Button Button10;
        protected HtmlTable page1_jDataGrid1;
        protected Button page1_jButton3;

        public int pageIndex = 1;

        public string datetimeStart;
        public string datetimeStartHour;
        public string datetimeStartMinute;
        public string datetimeEnd;
        public string datetimeEndHour;
        public string datetimeEndMinute;
        public string StationID;
        public string SQLQuery;
        public int Label12;
        public string Date { get; set; } //当前时间
        /// <summary>
        /// Holds comma-terminated object literals, one per station; it is built only on a
        /// non-postback request and stays null on postbacks.
        /// </summary>
        public string StrHtml { get; set; } //表格

        protected void Page_Load(object sender, EventArgs e)
        {
            //测试提交数据
            if (IsPostBack)
            {
                // A postback only copies the query inputs into the public fields; the station list
                // text is not rebuilt on this path.
                datetimeStart = Request.Form["page3_jDateTimePicker1"];
                datetimeStartHour = Request.Form["page3_jUpDownEdit1"];
                datetimeStartMinute = Request.Form["page3_jUpDownEdit2"];
                datetimeEnd = Request.Form["page3_jDateTimePicker2"];
                datetimeEndHour = Request.Form["page3_jUpDownEdit3"];
                datetimeEndMinute = Request.Form["page3_jUpDownEdit4"];
                StationID = Request.Form["page3_jComboBox1_select"];
                // Convert.ToInt32 returns 0 when TextBox1 is absent and throws a FormatException
                // when it is empty or non-numeric.
                pageIndex = Convert.ToInt32(Request.Form["TextBox1"]);
            }
            else
            {
                // 初始化JeasyUI表格
                Date = DateTime.Now.ToShortDateString();   //系统报表处理初始化 当前系统时间
                // The keys A0 to A10 are positional names that the client-side grid must match;
                // every value goes through JsEncode before it is placed between single quotes.
                List<Stations> ListStation = stationsBLL.GetList();
                StringBuilder sb = new StringBuilder();
                foreach (Stations Station in ListStation)
                {

                    // Example: a name containing a quote, such as x'y, is emitted as A0: 'x\'y',
                    // so the quote cannot end the literal early. Every entry, including the last
                    // one, ends with "},".
                    sb.Append("{ " + "A0" + ": '" + JsEncode(Station.StationName) + "'" + ", " + "A1" + ": '" + JsEncode(Station.MechPosition) + "'" + ", " + "A2" + ": '" + JsEncode(Station.StationID) + "'" + ", " + "A3"
                            + ": '" + JsEncode(Station.RemoteEndPoint) + "'" + ", " + "A4" + ": '" + JsEncode(Station.DTUSign) + "'" + ", " + "A5" + ": '" + JsEncode(Station.Longitude) + "'" + ", " + "A6" + ": '" + JsEncode(Station.Latitude) + "'" + ", "

                       + "A7" + ": '" + JsEncode(Station.Altitude) + "'" + ", " + "A8" + ": '" + JsEncode(Station.RescueName) + "'" + ", " + "A9" + ": '" + JsEncode(Station.RescueIPhone) + "'" + ", " + "A10" + ": '" + JsEncode(Station.DtuSIM) + "'" + " },");

                }
                StrHtml = sb.ToString();
            }


        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, so a missing property yields '' in the
        /// literal instead of throwing; the encoder escapes quotes, backslashes and control
        /// characters.
        /// </summary>
        private static string JsEncode(object value)
        {
            return HttpUtility.JavaScriptStringEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL string literal: x'y becomes
        /// x''y. Null passes through as null, which string concatenation then treats as empty.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //简报查询和下载
        public static string GetSql(string datetimeStart, string datetimeStartHour, string datetimeStartMinute, string datetimeEnd, string datetimeEndHour, string datetimeEndMinute, string StationID)
        {
            string SQLQuery;
            // Each bound is assembled as "date hour:minute". With hour 8 and minute 5 the bound
            // reads '<date> 8:5', so the database's own date parsing decides how the parts are
            // read. BETWEEN includes both ends.
            SQLQuery = "select *  from DZZ31 where stationId='";
            SQLQuery = SQLQuery + SqlEscape(StationID) + "' AND DataTime BETWEEN '" + SqlEscape(datetimeStart) + " " + SqlEscape(datetimeStartHour) + ":" + SqlEscape(datetimeStartMinute) + "' And '" + SqlEscape(datetimeEnd) + " " + SqlEscape(datetimeEndHour) + ":" + SqlEscape(datetimeEndMinute) + "';";
            return SQLQuery;
        }
        public static string GetSql1(int start, int end, string datetimeStart, string datetimeEnd, string StationID)
        {
            string SQLQuery;

            // row_number numbers the matching rows by id starting at 1, and the outer filter keeps
            // num from start to end inclusive: start 11 and end 20 returns the second block of ten
            // rows. The time bounds are passed whole rather than split into hour and minute.
            SQLQuery = "SELECT * FROM (SELECT *,row_number()over(order by id)as num from DZZ31 WHERE  StationID='";
            SQLQuery = SQLQuery + SqlEscape(StationID) + "' AND DataTime BETWEEN '" + SqlEscape(datetimeStart) + "' And '" + SqlEscape(datetimeEnd) + "') as t WHERE t.num>=" + start + "and t.num<=" + end;

            return SQLQuery;
        }

        //添加
        protected void Button4_Click(object sender, EventArgs e)
        {
            // Every new station gets the current server time and fixed type, interval and set-time
            // values; only the form fields below vary.
            DateTime dt = DateTime.Now;


            string id = page1_jEdit6.Value;
            string dtuID = page1_jEdit23.Value;
            string Longitude = page1_jEdit7.Value;
            string RescueName = page1_jEdit2.Value;


            string dtuIP = page1_jEdit8.Value;
            string StationName = page1_jEdit3.Value;

            string Altitude = page1_jEdit4.Value;
            string Latitude = page1_jEdit5.Value;
            string RescueIPhone = page1_jEdit11.Value;
            string DtuSIM = page1_jEdit10.Value;

            string MechPosition = page1_jEdit9.Value;


            Stations add = new Stations();
            add.InTime = dt;
            add.StationType = "DZZ3";
            add.timeInterval = "1";
            add.setTime = "1";

            add.StationID = id;
            add.Longitude = Longitude;

            add.RescueName = RescueName;
            add.NportIPPort = dtuIP;
            
            add.StationName = StationName;

            add.Altitude = Altitude;
            add.Latitude = Latitude;
            add.RescueIPhone = RescueIPhone;
            add.DtuSIM = DtuSIM;
            add.MechPosition = MechPosition;


         
            // The station id also serves as ModemID, the mechanical position is copied into Addr,
            // and the DTU address field fills both NportIPPort and RemoteEndPoint.
            add.ModemID = id;
            add.DTUSign = dtuID;
            add.Comments = "";
            add.Addr = add.MechPosition;
            add.RemoteEndPoint = dtuIP;

            bool added = stationsBLL.AddStations(add);

             

            // The redirect issues a fresh GET, which runs the non-postback branch and rebuilds
            // StrHtml with the new station. When the BLL reports failure, there is no redirect or
            // message, and the postback response renders with StrHtml unset.
            if (added)
            {
                Response.Redirect("stationInfoList.aspx");
            }

        }

        protected void Button6_Click(object sender, EventArgs e)
        {
            // The select list has seventeen columns, and their order must match the header row in
            // CreateExcel because cells are written by position. The left join keeps stations that
            // have no T_LiveData row, and their RemoteEndPoint cell comes out empty.
            string SQL = "select T_Stations.Id,T_Stations.InTime,T_Stations.StationID,T_Stations.StationName,T_Stations.ModemID,T_Stations.StationType," +
            "T_Stations.Longitude,T_Stations.Latitude,T_Stations.timeInterval,T_Stations.Altitude,T_Stations.MechPosition,T_LiveData.RemoteEndPoint,T_Stations.DTUSign,T_Stations.RescueName,T_Stations.RescueIPhone,T_Stations.DtuSIM,T_Stations.NportIPPort"
            + " from T_Stations  LEFT JOIN  T_LiveData   ON T_Stations.StationID=T_LiveData.StationID;";

            DataTable Main_dt = stationsBLL.GetDataTable1(SQL);
            CreateExcel(Main_dt, "application/ms-excel", "台站数据");
        }
        public void CreateExcel(DataTable dt, string FileType, string FileName)
        {
            // Clearing and buffering first keeps any page output from preceding the file. The body
            // is encoded as GB2312 so the Chinese header is written in that encoding, and the file
            // name is URL-encoded as UTF-8 for the header.
            Response.Clear();
            Response.Charset = "GB2312";
            Response.Buffer = true;
            Response.ContentEncoding = Encoding.GetEncoding("GB2312");
            Response.AppendHeader("Content-Disposition", "attachment;filename=\"" + HttpUtility.UrlEncode(FileName, Encoding.UTF8) + ".xls\"");
            Response.ContentType = FileType;
            string ls_item = string.Empty;
            // Select with no filter returns all rows in table order.
            DataRow[] myRow = dt.Select();
            int i = 0;
            int cl = dt.Columns.Count;
            ls_item += "ID\t写入时间\t台站号\t台站名\t解析模型\t台站类型\t经度\t纬度\t采样间隙(分钟)\t海拔高度\t机械位置\t客户端地址端口\tDTU标识\t紧急联系人\t紧急联系人电话\tSIM卡号\tDTU标识\n";
            //写出字段
            Response.Output.Write(ls_item);
            ls_item = string.Empty;
            //写出记录
            foreach (DataRow row in myRow)
            {
                // Cells are joined with tabs, and the last cell ends the row with a newline
                // instead of a tab; ToString on DBNull yields an empty cell.
                for (i = 0; i < cl; i++)
                {
                    if (i == (cl - 1))//最后一列不加Tab
                    {
                        ls_item += row[i].ToString() + "\n";
                    }
                    else
                    {
                        ls_item += row[i].ToString() + "\t";
                    }
                }
                Response.Output.Write(ls_item);
                ls_item = string.Empty;
            }
            Response.Output.Flush();
            // Response.End stops the page here, so no page markup is appended to the download.
            Response.End();
        }

        protected void Button8_Click(object sender, EventArgs e)
        {
            DateTime dt = DateTime.Now;
            string id = page1_jEdit21.Value;

            string dtuID = page1_jEdit12.Value;
            string Longitude = page1_jEdit13.Value;
            string RescueName = page1_jEdit14.Value;
            string dtuIP = page1_jEdit22.Value;
            // An empty id ends the edit with no feedback; the other fields are not checked.
            if (id == "")
            {
                return;
            }

            string StationName = page1_jEdit15.Value;
            string Altitude = page1_jEdit16.Value;
            string Latitude = page1_jEdit17.Value;
            string RescueIPhone = page1_jEdit18.Value;
            string DtuSIM = page1_jEdit19.Value;
            string MechPosition = page1_jEdit20.Value;
            // Unlike the add handler, this does not set ModemID, Addr, RemoteEndPoint or Comments
            // before calling EditStations.
            Stations station = new Stations();
            station.InTime = dt;
            station.StationType = "DZZ3";
            station.timeInterval = "1";
            station.setTime = "1";
          
            station.StationID = id;
            station.Longitude = Longitude;

            station.RescueName = RescueName;
            station.NportIPPort = dtuIP;

            station.StationName = StationName;

            station.Altitude = Altitude;
            station.Latitude = Latitude;
            station.RescueIPhone = RescueIPhone;
            station.DtuSIM = DtuSIM;
            station.MechPosition = MechPosition;
            station.DTUSign = dtuID;
            bool edited = stationsBLL.EditStations(station);
            if (edited)
            {
                Response.Redirect("stationInfoList.aspx");
            }
        }
        protected void Button10_Click(object sender, EventArgs e)
        {
            // The id is taken from hidden1 as posted, and an empty value is passed unchanged to
            // DeleteStations.
            string id = hidden1.Value;

            bool deleted = stationsBLL.DeleteStations(id);
            if (deleted)
            {
                Response.Redirect("stationInfoList.aspx");
            }
            else
            {
                // On failure, a plain message is written into the response instead of redirecting.
                Response.Write("参数错误!!");

            }

        }
    }
}
