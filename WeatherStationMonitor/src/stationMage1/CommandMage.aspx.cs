/*
 * Renders the command list as JavaScript object literals on the first GET. On postbacks it only
 * copies the posted time-range, station and page-index fields into public fields, without querying
 * anything. Because the list is built only outside postbacks, StrHtml is null on every postback
 * response.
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
    public partial class WebForm1 : System.Web.UI.Page
    {

        /// <summary>
        /// Stays 1 on a first GET; a postback overwrites it from TextBox1.
        /// </summary>
        public int pageIndex = 1;
        public string Date { get; set; }
        public string StrHtml { get; set; }
        public string datetimeStart;

        public string datetimeStartHour;
        public string datetimeStartMinute;
        public string datetimeEnd;
        public string datetimeEndHour;
        public string datetimeEndMinute;
        public string StationID;

        public string SQLQuery;


        public int Label12;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                datetimeStart = Request.Form["page3_jDateTimePicker1"];
                datetimeStartHour = Request.Form["page3_jUpDownEdit1"];
                datetimeStartMinute = Request.Form["page3_jUpDownEdit2"];
                datetimeEnd = Request.Form["page3_jDateTimePicker2"];
                datetimeEndHour = Request.Form["page3_jUpDownEdit3"];
                datetimeEndMinute = Request.Form["page3_jUpDownEdit4"];
                StationID = Request.Form["page3_jComboBox1_select"];

                // Convert.ToInt32 turns a missing TextBox1 (null) into 0 and throws
                // FormatException for non-numeric text.
                pageIndex = Convert.ToInt32(Request.Form["TextBox1"]);
            }
            else
            {
                // Formatted with the short date pattern of the server's current culture.
                Date = System.DateTime.Now.ToShortDateString();



                CommandsBLL commandsBLL = new CommandsBLL();
                List<Commands> ds = commandsBLL.GetList();
                StringBuilder strHtml = new StringBuilder();
                foreach (var item in ds)
                {
                    // One literal per command, each with a trailing comma: A0 is the name, A1 the
                    // command line and A2 the comment, each passed through JsEncode.
                    strHtml.Append("{ A0: '" + JsEncode(item.CommandName) + "', A1: '" + JsEncode(item.CommandLine) + "', A2: '" + JsEncode(item.Comment) + "' },");
                }

                StrHtml = strHtml.ToString();


            }
        }

        /// <summary>
        /// Escapes quotes, backslashes and control characters, and turns null into an empty string.
        /// </summary>
        private static string JsEncode(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }

    }
}
